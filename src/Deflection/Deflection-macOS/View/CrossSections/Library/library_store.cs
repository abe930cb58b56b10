/*
 * Holds the library state and lets callers subscribe to a selected part of it. Each subscriber
 * runs once right away and can remove itself through the action it is handed.
 */
using System;
using System.Collections.Generic;
using beamer.model.crosssection;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    class library_store
    {
        public readonly library_state current = new library_state();
        readonly List<Action> listeners = new List<Action>();
        public library_store react => this;
        public subscription nested<T>(Func<library_state, T> select, Action<T, Action> onChange)
        {
            subscription s = null;
            // onChange receives the selected value and an action that removes this same listener.
            Action listener = () => onChange(select(current), () => s.unsubscribe());
            s = new subscription(() => listeners.Remove(listener));
            listeners.Add(listener);
            // The immediate call gives the subscriber the current value without waiting for a
            // change.
            listener();
            return s;
        }
    }
}

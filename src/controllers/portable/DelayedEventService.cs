/*
 * Declares a service that holds a list of deferred actions and a flag debouncer; its methods and
 * constructor contain no statements.
 */
using System;
using System.Collections.Generic;

namespace jalrofen.services
{
    class DelayedEventService
    {
        readonly List<Action> delayedDelegates;

        readonly jalrofen.system.FlagDebouncer debouncer;

        public void requestDelayedExecution(Action a) { }

        public void triggerDelegates() { }

        public DelayedEventService() { }

        void executeOnce() { }
    }
}

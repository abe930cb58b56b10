/*
 * Reuses LoadEditView's inputs, category dropdown and model write-back as a cell of an
 * InlineLoadListView. It keeps that list as its scroll target and defers event wiring to the base
 * class.
 */
using System.Timers;

using jalrofen.config;
using jalrofen.core.config;
using jalrofen.core.application;
using jalrofen.drawing;
using jalrofen.numerics;

using jalrofen.view;
using jalrofen.view.components;

using ixsavo.lang;
using ixsavo.view;
using ixsavo.view.touch.recognizer;
using ixsavo.view.nls;
using ixsavo.view.components;
using ixsavo.view.design.loadpanel;
using ixsavo.view.design.numpad;
using ixsavo.view.design.controller;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using System.Runtime.CompilerServices;

namespace ixsavo.view.design.inlineloadpanel
{
    class InlineLoadCellView : LoadEditView
    {
        /// <summary>
        /// Assigned only through the write-only scrollTargetView setter.
        /// </summary>
        InlineLoadListView _scrollTargetView;

        public InlineLoadListView scrollTargetView {
            [MethodImpl (MethodImplOptions.NoInlining)]
            set {
                _scrollTargetView = value;
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {
            // The base call subscribes the position and magnitude inputs' onValueChanging and
            // onValueChanged handlers, so edits in the cell reach the model.
            base.wireEvents();
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
            // This removes the handlers the base wireEvents added. Because those use +=, each wire
            // needs a matching unwire, or the handlers fire once per extra subscription.
            base.unwireEvents();
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        protected override void touchesEnded(touch_args args)
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public InlineLoadCellView()
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void handleBeamPartSelection()
        {
        }
    }
}

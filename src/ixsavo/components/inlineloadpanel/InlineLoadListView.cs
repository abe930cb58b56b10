/*
 * A group view for the inline load cells. It holds the design controller, a selected id and an
 * initialized flag, and exposes updateViewModels, which takes a callback that receives a bool.
 */
using System;

using jalrofen.config;
using jalrofen.core.config;
using jalrofen.core.application;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.components;
using jalrofen.numerics;

using ixsavo.view;
using ixsavo.view.touch.recognizer;
using ixsavo.view.nls;
using ixsavo.view.components;
using ixsavo.view.design.numpad;
using ixsavo.view.design.loadpanel;
using ixsavo.view.design.controller;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using System.Runtime.CompilerServices;

namespace ixsavo.view.design.inlineloadpanel
{
    class InlineLoadListView : PortableGroupView
    {
        /// <summary>
        /// Assigned only through the write-only designViewController setter.
        /// </summary>
        BeamDesignViewController _designViewController;

        public BeamDesignViewController designViewController {
            [MethodImpl (MethodImplOptions.NoInlining)]
            set {
                _designViewController = value;
            }
        }

        /// <summary>
        /// A get-only auto property, so only a constructor could give it a value.
        /// </summary>
        string selectedId { [MethodImpl (MethodImplOptions.NoInlining)]
            get; }

        bool _initialized;

        /// <summary>
        /// Write-only: the flag is stored in _initialized.
        /// </summary>
        public bool initialized {
            [MethodImpl (MethodImplOptions.NoInlining)]
            set {
                _initialized = value;
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {
        }

        public void updateViewModels(Action<bool> then)
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public InlineLoadListView()
        {
        }
    }
}

/*
 * Passes selection, interactivity, hover clearing and event unwiring straight to the wrapped view.
 */
using System;
using System.Collections.Generic;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    /// <summary>The selectable face of a property row.</summary>
    class property_button
    {
        readonly DetailsViewPropertyView view;
        public property_button(DetailsViewPropertyView view) => this.view = view;
        /// <summary>
        /// Write-only: selection is pushed to the view and never read back here.
        /// </summary>
        public bool isSelected { set => view.setSelected(value); }
        public bool isInteractive { get => view.interactive; set => view.interactive = value; }
        public void unhover() => view.setHover(false);
        public void unwireEvents() => view.unwireEvents();
    }
}

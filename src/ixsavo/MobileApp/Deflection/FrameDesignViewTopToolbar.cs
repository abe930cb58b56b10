/*
 * Top toolbar for the frame design screen, built on the simple navigation toolbar. It carries
 * round undo and redo buttons and a controller reference set through a write-only property.
 * updateUndoState is public, so code outside the toolbar can call it.
 */
using jalrofen.view;
using jalrofen.drawing;
using jalrofen.core.config;
using System.Runtime.CompilerServices;
using static jalrofen.view.layoutExtensions;
using static ixsavo.view.appearance.general;
using ixsavo.view.components;
using ixsavo.view.design.frame;
using static ixsavo.view.sizes;
using static ixsavo.view.appearance.fonts;

namespace ixsavo.view.design.editor
{
    class FrameDesignViewTopToolbar : SimpleNavigationTopToolbar
    {
        FrameDesignViewController controller;
        RoundButtonUIViewEx undoButton, redoButton;

        /// <summary>
        /// Write-only. The setter just stores the controller reference, so it must be set before
        /// the toolbar dereferences it.
        /// </summary>
        public FrameDesignViewController frameDesignViewController { set => controller = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateUndoState()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
        {

        }
    }
}

/*
 * Lays out the frame design screen. It is a view group holding a scrolling content view, a numpad,
 * a tool panel, a top toolbar and a controller, with separate desktop and mobile layout routines
 * that each take a frame rectangle. The user context, toolbar and controller come in through
 * write-only setters, so they must be assigned before the view uses them. Focus release, numpad
 * layout requests and case cell changes each have their own handler.
 */
using jalrofen.core.config;
using jalrofen.utils;
using static jalrofen.stringextensions.content_processing_subsitution;
using static jalrofen.view.layoutExtensions;
using jalrofen.view;
using ixsavo.view.design.frame;
using ixsavo.view.design.numpad;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.core;
using System.Runtime.CompilerServices;
using jalrofen.app;
using ixsavo.view.appearance;
using static ixsavo.view.appearance.general;
using ixsavo.view.washout;
using ixsavo.view.design.casespanel;
using ixsavo.model.settings;
using ixsavo.model.design;
using ixsavo.model.solver;
using static ixsavo.view.controls_settings;
using static ixsavo.view.sizes;

namespace ixsavo.view.design.editor
{
    class FrameDesignView : PortableGroupView
    {
        user_context context;
        public FrameDesignContentScrollView contentScrollView;
        HookableNumpadView numpad;
        FrameToolPanel maybeToolPanel;
        FrameDesignViewTopToolbar toolbar;
        FrameDesignViewController controller;

        /// <summary>
        /// Write-only. This setter and the toolbar and controller setters below each just store the
        /// given reference, so only code inside the class can read the values back.
        /// </summary>
        public user_context userContext { set => context = value; }

        public FrameDesignViewTopToolbar topToolbar { set => toolbar = value; }

        public FrameDesignViewController frameDesignViewController { set => controller = value; }

        /// <summary>
        /// Defaults to true. enableRightToolbar is its negation, so while this is true the right
        /// toolbar is off.
        /// </summary>
        bool isMobile = true;

        public bool enableRightToolbar => isMobile == false;

        /// <summary>
        /// Reads AppTheme afresh on each access instead of keeping a copy, so a theme change is
        /// seen without reassigning anything.
        /// </summary>
        private theme theme => AppTheme;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void style()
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
        void layoutDesktopView(rectangle _frame)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void layoutMobileView(rectangle _frame)
        {

        }

        /// <summary>
        /// scrollFrameIntoView takes a target rectangle, while delayedScrollToPosition takes a
        /// scroll offset vector instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void scrollFrameIntoView(rectangle targetFrame)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void delayedScrollToPosition(Vector offset)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void releaseFocus()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void handleNumpadLayoutRequest()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void onCaseCellsChanged(beam_cell_view_data[] cells)
        {

        }
	}
}

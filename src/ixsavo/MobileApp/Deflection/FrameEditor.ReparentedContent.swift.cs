/*
 * Vertical scroll view holding the frame editor's content, with separate mobile and two-column
 * layout routines and a view-model update hook. The frame editor and the design controller are
 * handed in through write-only setters. Read-only and right-panel state come in the same way,
 * through isReadOnly and displayingRightPanel. A nullable solver flags value and a layout flag sit
 * alongside a public switch for the load list.
 */
using ixsavo.view.design.frame;
using ixsavo.view.design.controller;
using jalrofen.view;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.app;
using ixsavo.view.washout;
using jalrofen.utils;
using static System.Math;
using ixsavo.view.framematerial;
using static jalrofen.vectors.constants;
using ixsavo.view.design.numpad;
using jalrofen.core.config;
using static jalrofen.core.config.constants;
using jalrofen.stringextensions;
using static jalrofen.stringextensions.content_processing_subsitution;
using System.Runtime.CompilerServices;
using static jalrofen.stringextensions.transforms;
using static jalrofen.utils.built_in;
using ixsavo.view.design.casespanel;
using ixsavo.model.design;
using ixsavo.model.solver;
using static ixsavo.view.animations;
using static ixsavo.view.animations.definitions;
using static jalrofen.view.layoutExtensions;
using ixsavo.view.settings;
using static ixsavo.view.settings.view.sages;
using ixsavo.view.geometrylibrary;

namespace ixsavo.view.design.editor
{
    class FrameDesignContentScrollView : PortableVerticalScrollView
    {
        FrameDesignViewController controller;
        FrameEditor editor;

        public FrameDesignViewController frameDesignViewController { set => controller = value; }

        /// <summary>
        /// Get-only auto-property with no setter, so it can receive a value only from an
        /// initializer or a constructor.
        /// </summary>
        public BeamDesignViewController beamDesignViewController { get; }

        public FrameEditor frameEditor { set => editor = value; }

        bool readOnly, rightPanelDisplayed;
        /// <summary>
        /// Nullable, so besides any solver_output_flags value it can also hold no value at all,
        /// which is its starting state.
        /// </summary>
        System.Nullable<solver_output_flags> oldProps;
        bool layoutInitialized;
        public bool showLoadList;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void layoutMobileView()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void layoutTwoColumnView()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void onUpdateViewModel()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void maybeUpdateMessageView()
        {

        }

        /// <summary>
        /// Both setters are write-only and just copy the value into readOnly and
        /// rightPanelDisplayed.
        /// </summary>
        public bool isReadOnly { set => readOnly = value; }

        public bool displayingRightPanel { set => rightPanelDisplayed = value; }
    }
}

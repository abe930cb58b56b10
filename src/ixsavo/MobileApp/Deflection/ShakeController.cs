/*
 * Handles a shake gesture for the beam design screen. It holds a native alert, the design view
 * controller and a focus context, with handlers for the shake starting and finishing and for the
 * alert's answer. startAnimation simply runs Shake, and layout records a frame rectangle. The
 * focus context arrives through a write-only setter, while the controller is a public field anyone
 * can assign.
 */
using jalrofen.view;
using ixsavo.view.design.controller;
using jalrofen.utils;
using jalrofen.drawing;
using ixsavo.model.solver;
using limitstate;
using ixsavo.model.design;
using jalrofen.core.config;
using static jalrofen.stringextensions.transforms;
using static ixsavo.view.animations;
using static ixsavo.view.animations.definitions;
using ixsavo.view.components;
using ixsavo.view.washout;
using jalrofen.app;
using ixsavo.model.settings;
using jalrofen.vectors;
using static jalrofen.view.layoutExtensions;
using static jalrofen.stringextensions.content_processing_subsitution;
using static jalrofen.config.constants;
using jalrofen.config;
using ixsavo.view.geometrylibrary;
using ixsavo.view.materiallibrary;
using ixsavo.view.design.loadpanel;
using beamer.crosssection;
using jalrofen.core;
using System.Runtime.CompilerServices;
using beamer.crosssection.sketchers;
using ixsavo.view.settings;
using ixsavo.model.overall;
using ixsavo.model.calculation;
using beamer.crosssection.info;
using beamer.crosssection.compose;
using beamer.crosssection.materials;
using static beamer.crosssection.sketchers.shape_drawing_functions;
using ixsavo.view.appearance;
using static ixsavo.view.appearance.general;
using static ixsavo.view.controls_settings;
using beamer.calculations;
using ixsavo.view.design.casespanel;
using static ixsavo.view.design.limit_state_result_panel;

namespace ixsavo.view.design.editor
{
    class ShakeController
    {
        INativeAlert alert;
        public BeamDesignViewController appController;
        FocusContext focus;
        public FocusContext focusContext { set => focus = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void wireEvents()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void unwireEvents()
        {

        }

        /// <summary>
        /// Declared async void, so the caller cannot await it or catch its exceptions; they are
        /// raised on the synchronization context instead. The same holds for the two shake handlers
        /// and Shake.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        async void onAlertAnswered(bool accepted)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void onShakeStarted()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void onShakeFinished()
        {

        }


        /// <summary>
        /// Only an alias for Shake. Because Shake is async void, this returns once Shake reaches
        /// its first incomplete await, not when it finishes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void startAnimation() => Shake();

        public async void Shake()
        {

        }

        /// <summary>The frame of the screen the shake's alert shows over (DesignView lays it out).</summary>
        public rectangle frame { get; private set; }

        /// <summary>
        /// Only stores the rectangle; nothing is laid out or redrawn here. Because its setter is
        /// private, frame changes nowhere else.
        /// </summary>
        public void layout(rectangle frame) => this.frame = frame;
    }
}

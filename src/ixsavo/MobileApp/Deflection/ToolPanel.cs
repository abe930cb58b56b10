/*
 * Side panel of the beam design screen that switches among a load panel, a cross-section picker, a
 * material library, an application settings view and a cases panel, each with its own labelled
 * button. It records a selected view and button, alongside one pending-reload flag for each of the
 * five panels. Public entry points take in a document reload, material and cross-section props,
 * per-situation results, a database refresh and a request to clear interaction for all but one
 * focusable view.
 */
using jalrofen.view;
using jalrofen.drawing;
using ixsavo.view.design.controller;
using ixsavo.view.geometrylibrary;
using beamer.crosssection;
using ixsavo.view.materiallibrary;
using ixsavo.view.settings;
using limitstate;
using jalrofen.app;
using ixsavo.model.calculation;
using beamer.crosssection.info;
using beamer.crosssection.materials;
using System.Runtime.CompilerServices;
using jalrofen.utils;
using beamer.crosssection.compose;
using static beamer.crosssection.sketchers.shape_drawing_functions;
using jalrofen.core.config;
using ixsavo.view.appearance;
using static ixsavo.view.appearance.general;
using ixsavo.view.design.numpad;
using jalrofen.vectors;
using jalrofen.config;
using ixsavo.model.settings;
using beamer.crosssection.sketchers;
using ixsavo.view.design.loadpanel;
using ixsavo.view.washout;
using ixsavo.model.solver;
using ixsavo.model.design;
using static jalrofen.view.layoutExtensions;
using jalrofen.stringextensions;
using static jalrofen.utils.built_in;
using static jalrofen.stringextensions.content_processing_subsitution;
using static ixsavo.view.controls_settings;
using static jalrofen.stringextensions.transforms;
using static ixsavo.view.animations;
using static ixsavo.view.animations.definitions;
using static ixsavo.view.animations.keyframeExtensions;
using static jalrofen.view.appView;
using static ixsavo.view.sizes;
using static ixsavo.view.design.limit_state_result_panel;
using jalrofen.core;
using ixsavo.model;
using ixsavo.model.overall;
using static jalrofen.config.constants;
using ixsavo.view.components;
using ixsavo.view.appearance.buttons;
using ixsavo.model.calculation.interaction;

namespace ixsavo.view.design.editor
{
    class ToolPanel : PortableGroupView
    {
        /// <summary>
        /// A const, so every use reads false and it cannot be switched at run time.
        /// </summary>
        public const bool enableSituations = false;
        /// <summary>
        /// Fully qualified, so the type comes from the loadpanel namespace whatever the using
        /// directives bring in.
        /// </summary>
        ixsavo.view.design.loadpanel.LoadPanel loadPanel;
        SelectCrossSectionPanel selectSectionPanel;
        MaterialLibraryPanel materialLibraryPanel;
        ApplicationSettingsPanel settingsView;
        /// <summary>
        /// One labelled button for each of the five panels: loads, material, sections, settings and
        /// cases.
        /// </summary>
        LabelButtonUIViewEx showLoadsButton, showMaterialButton, showSectionsButton, showSettingsButton, showCasesButton;
        user_context context;
        BeamDesignViewController controller;
        private IPortableView selectedView;
        private LabelButtonUIViewEx selectedButton;
        /// <summary>
        /// Five flags, one per panel, all starting false.
        /// </summary>
        private bool sectionListViewPendingReload;
        private bool materialListViewPendingReload;
        private bool loadPanelPendingReload;
        private bool casesPanelPendingReload;
        private bool settingsViewPendingReload;

        public user_context userContext { set => context = value; }
        public BeamDesignViewController designViewController
        {
            set
            {
                // Compares by reference, so a different controller object replaces the stored one
                // even if it would count as equal.
                if (!ReferenceEquals(controller, value))
                    controller = value;
            }
        }

        /// <summary>
        /// Read afresh from AppTheme on each access.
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
        void setHiddenFlags()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void displayLoadPanel()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void displayCrossSectionSelectPanel()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void displayMaterialSelectPanel()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void displaySettingsPanel()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void displayCasesPanel()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void styleButtons()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void onDocumentReloaded()
        {

        }

        /// <summary>
        /// Public, unlike the private update routines for the settings, material and section views,
        /// so outside callers can ask for the material and cross-section update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void materialAndCrossSectionReceiveProps()
        {

        }

        /// <summary>
        /// Each array entry is a named tuple of a load combination, its full results and the beam
        /// setup input for that situation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void receiveProps((load_combination situation, full_results results, IBeamSetupModel input)[] situations)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void updateSettingsView()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void updateMaterialListView()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void updateSectionsView()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateCasesPanel()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateLoadPanelView()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void onDatabaseListsNeedRefresh()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void triggerClearInteractionConditionally(FocusableView excludedView)
        {

        }
    }
}

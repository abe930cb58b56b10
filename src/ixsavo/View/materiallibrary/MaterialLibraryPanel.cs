using beamer.model.material;
using ixsavo.crosssection.model.design;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.system;
using beamer.common.model.triggers;
using ixsavo.model.design;
using ixsavo.view.design.controller;
using Polarified.Targets;
using jalrofen.view;
using jalrofen.view.cells;
using jalrofen.view.lists;
using beamer.common.model.unit;
using jalrofen.drawing;
using ixsavo.core.config;
using ixsavo.model.unit.preferences;
using System;

namespace ixsavo.view.materiallibrary {
    partial class MaterialLibraryPanel : PortableGroupView {
        private material_activity_context? activityContext;

        public PortableSearchBar? searchBar;

        user_context currentUserContext;
        BeamDesignViewController beamDesignViewController;

        theme colorScheme;

        public material_activity_context? context {
            set {
                this.activityContext = value;
                // Each new context rebuilds the hierarchy. The list itself is created only once.
                createHierarchy();
            }
        }

        public user_context userContext {
            set {
                currentUserContext = value;
            }
        }

        public BeamDesignViewController designViewController {
            set {
                beamDesignViewController = value;
            }
        }

        public theme theme {
            set {
                colorScheme = value;
            }
        }

        readonly QueuingCallbackThrottle searchQueue = new QueuingCallbackThrottle();

        public override void create() {         
            searchBar = new PortableSearchBar { Tag = "searchBar" };
            addSubviews(searchBar);

            base.create();
        }

        public override void wireEvents() {
            base.wireEvents();
            
            if (searchBar != null) {
                searchBar.searchTextChanged = onSearchTermChanged;
            }
            
            // Subscribes only if the context is already set when events are wired.
            activityContext?.subject.addChangeListener(initializeFromCurrentState);
        }

        public override void unwireEvents() {
            base.unwireEvents();
            
            if (searchBar != null) {
                searchBar.searchTextChanged = null;
            }
            
            activityContext?.subject.removeListener(initializeFromCurrentState);
        }

        public override void LayoutSubviews() {
            // In a split panel the content takes half the frame width less 25, otherwise the full
            // width less 25.
            var w = isInSplitPanelView ? frame.width / 2 - 25:frame.width -25;
            var h = frame.height;

            var searchBarHeight = (float)searchBar.height;

            softKeyboarding.position(searchBar, 0, 0, width: w, height: searchBarHeight);
            layoutList(w, h, searchBarHeight);
            
            base.LayoutSubviews();
        }

        void onSearchTermChanged(string filter) {
            // Cancelling the pending search first means only the last text typed within the
            // throttle window is applied, on the main queue.
            searchQueue.cancelQueuedEvent();
            searchQueue.queueEvent(delegate {
                AssertForceMainQueue.perform((() => {
                    activityContext?.subject.setFilter(filter);
                }));
            });
        }

        MaterialListView materialListView;

        readonly ixsavo.view.crosssections.library.soft_keyboard_layout softKeyboarding = new ixsavo.view.crosssections.library.soft_keyboard_layout();

        /// <summary>Whether the panel shares the screen with another (it then takes half the width).</summary>
        public bool isInSplitPanelView { get; set; }

        /// <summary>The panel takes its context (the design and material it is opened for, the search).</summary>
        public void initialize(material_activity_context? context) {
            if (context is material_activity_context c) {
                // Goes through the context setter, so a non-null context also builds the
                // hierarchy. A null context is ignored.
                this.context = c;
            }
        }

        /// <summary>Makes the list for the context and puts it under the search bar.</summary>
        void createHierarchy() {
            var made = materialListView == null;
            if (made) {
                materialListView = new MaterialListView();
            }
            if (activityContext is material_activity_context c) {
                materialListView.context = c;
            }
            materialListView.designViewController = beamDesignViewController;
            // Added (so wired: it follows the context's search) once it has its context.
            if (made) {
                // The list is added only when newly made, so repeated contexts do not add it
                // twice.
                addSubviews(materialListView);
            }
        }

        /// <summary>The list shows the search's results with the design's material picked.</summary>
        public void initializeFromCurrentState() {
            // Nothing is read until both the list and a context exist.
            if (materialListView == null || activityContext is not material_activity_context c) {
                return;
            }
            var design = beamDesignViewController?.designViewModel.file;
            materialListView.receiveProps(design?.getIdentifier().collection, design?.material?.reference?.id);
        }

        /// <summary>The list fills the panel below the search bar.</summary>
        void layoutList(double w, double h, double top) {
            if (materialListView != null) {
                // The height is clamped to 0 when the panel is shorter than the search bar.
                materialListView.frame = new rectangle(0, top, w, System.Math.Max(0, h - top));
            }
        }

        // What the frame editor's tool panel asks of the material library.
        /// <summary>A material row was picked.</summary>
        public event Action<PortableCellView, material_list_view_row> materialSelected;

        public void receiveProps() => initializeFromCurrentState();

        /// <summary>The material database changed: the list is read again.</summary>
        public void _callback_reloadList() => initializeFromCurrentState();
    }

    struct material_list_view_row {
        material_db_record recordValue;
        string labelText;
        string categoryText;
        string speciesText;
        string gradeText;

        /**
         * Model object representing a single material type.
         */
        public material_db_record record {
            set {
                recordValue = value;
            }
        }

        /**
         * Human-readable display string for the row.
         */
        public string label {
            set {
                labelText = value;
            }
        }

        /**
         * Human-readable display string for the row.
         */
        public string categoryLabel {
            set {
                categoryText = value;
            }
        }

        /**
         * Human-readable display string for the row.
         */
        public string speciesLabel {
            set {
                speciesText = value;
            }
        }

        /**
         * Human-readable display string for the row.
         */
        public string gradeLabel {
            set {
                gradeText = value;
            }
        }
    }
}

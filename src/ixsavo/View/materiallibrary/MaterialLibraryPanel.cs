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
            searchBar = AddPortableView(tag: "searchBar");

            base.create();
        }

        public override void wireEvents() {
            base.wireEvents();
            
            if (searchBar != null) {
                searchBar.onSearchTermChanged = onSearchTermChanged;
            }
            
            activityContext?.subject.addChangeListener(initializeFromCurrentState);
        }

        public override void unwireEvents() {
            base.unwireEvents();
            
            if (searchBar != null) {
                searchBar.onSearchTermChanged = null;
            }
            
            activityContext?.subject.removeListener(initializeFromCurrentState);
        }

        public override void LayoutSubviews() {
            var w = isInSplitPanelView ? bounds.width / 2 - 25:bounds.width -25;
            var h = bounds.height;

            var searchBarHeight = (float)searchBar.height;

            softKeyboarding.position(searchBar, 0, 0, width: w, height: searchBarHeight);
            
            base.LayoutSubviews();
        }

        void onSearchTermChanged(string filter) {
            searchQueue.cancelQueuedEvent();
            searchQueue.queueEvent(delegate {
                currentUserContext.main_queue.async((() => {
                    activityContext?.subject.setFilter(filter);
                }));
            });
        }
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

using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.components;
using Polarified.Targets;
using jalrofen.core.config;

namespace ixsavo.view.materiallibrary {
    class MaterialActivityView : PortableGroupView {
        user_context currentUserContext;
        
        public MaterialLibraryPanel? materialLibraryPanel;
        SimpleNavigationTopToolbar? toolbar;

        System.Action? backHandler;
        bool useLooseBackground;
        color headerBackground = color.clear;

        public material_activity_context? context {
            set {
                if (materialLibraryPanel != null) {
                    materialLibraryPanel.initialize(value);
                }
            }
        }

        public user_context userContext {
            set {
                currentUserContext = value;
            }
        }

        PersistenceService persistenceService => currentUserContext.GetService<PersistenceService>();

        public System.Action? onBack {
            set {
                backHandler = value;
            }
        }

        public bool enableSafeArea {
            set {
                if (toolbar != null) {
                    toolbar.enableSafeArea = value;
                }
            }
        }

        theme theme => currentUserContext.user_theme ?? Themes.ColorSchemeDefault;

        public color headerBackgroundColor {
            set {
                headerBackground = value;
            }
        }

        IPortableView[]? children => new IPortableView?[] { toolbar, materialLibraryPanel }.filter_isNotNull();

        public override void create() {
            toolbar = AddPortableView(tag: "toolbar");

            materialLibraryPanel = AddPortableView(tag: "materialLibraryPanel");

            base.create();
        }

        public override void style() {
            backgroundColor = useLooseBackground ? theme.looseBackground : headerBackground;
            background(color.black.withAlpha(0.1));
            child(toolbar, c => {
                c.tintColor = theme.actionablesEnabled;
            });
            base.style();
        }

        public override void wireEvents() {           
            if (toolbar != null) {
                toolbar.back_button.onDown = back;
            }
             
            base.wireEvents();
        }

        public override void unwireEvents() {
            if (toolbar != null) {
                toolbar.back_button.onDown = null;
            }
            
            base.unwireEvents();
        }

        public override void LayoutSubviews() {
            safeAreaInsetForId(Target.PrinterUuid, c => c.bottom = 0);
            var w = bounds.width;
            var h = bounds.height;
            
            var width = (float)0.1 * w;
            
            var isInSplitPanelView = width < 130;
            
            float panelWidth = (float)(w * 0.92f);

            if (materialLibraryPanel != null) {
                if (toolbar != null) {
                    toolbar?.set_bounds(new Rect(width: w, height: 40));
                    materialLibraryPanel.set_bounds(softKeyboarding.relative_bounds(((float)width / 2), toolbar.height + 20, panelWidth, (float)(h - 100)));

                } else {
                    materialLibraryPanel.set_bounds(softKeyboarding.relative_bounds(((float)width / 2), 20, panelWidth, (float)(h - 100)));

                }
                materialLibraryPanel.isInSplitPanelView = isInSplitPanelView;
            }            
            
            base.LayoutSubviews();
        }

        void back() {
            backHandler?.Invoke();
        }

        void buttonSelected(IPortableView a) {
            back();
        }
    }
}

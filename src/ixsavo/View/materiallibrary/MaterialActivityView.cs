/*
 * Lays out the material library screen: a 40-unit top toolbar with a back button, and the material
 * panel below it. The context setter passes its value to the panel, so `create` must run before it
 * is set. The back button forwards to the handler given through `onBack`. Painting adds a 10%
 * black tint over the background.
 */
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

        /// <summary>
        /// The context is dropped when the panel has not been created yet.
        /// </summary>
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

        /// <summary>
        /// The user's theme, or the default theme when it is null.
        /// </summary>
        theme theme => currentUserContext.user_theme ?? Themes.ColorSchemeDefault;

        public color headerBackgroundColor {
            set {
                headerBackground = value;
            }
        }

        IPortableView[]? children => new IPortableView?[] { toolbar, materialLibraryPanel }.filter_isNotNull();

        public override void create() {
            toolbar = new SimpleNavigationTopToolbar { Tag = "toolbar" };
            addSubviews(toolbar);

            materialLibraryPanel = new MaterialLibraryPanel { Tag = "materialLibraryPanel" };
            addSubviews(materialLibraryPanel);

            base.create();
        }

        public override void style() {
            // `useLooseBackground` is not assigned anywhere in this class, so the header colour is
            // the one used.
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
            // The edit is applied whatever target is named, so the bottom inset becomes 0.
            safeAreaInsetForId(Target.PrinterUuid, c => c.bottom = 0);
            var w = bounds.width;
            var h = bounds.height;
            
            // The panel counts as split when a tenth of the width is under 130, that is, when the
            // view is narrower than 1300. For w = 1000 this gives 100, so it is split, and the
            // panel starts 50 in.
            var width = (float)0.1 * w;
            
            var isInSplitPanelView = width < 130;
            
            float panelWidth = (float)(w * 0.92f);

            if (materialLibraryPanel != null) {
                if (toolbar != null) {
                    toolbar?.set_bounds(new Rect(width: w, height: 40));
                    // The panel sits 20 below the toolbar, is 92% of the width wide, and is the
                    // height less 100 high.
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

        color? tint;
        /// <summary>A tint laid over the view's background.</summary>
        void background(color tint) {
            this.tint = tint;
            invalidate();
        }

        /// <summary>
        /// The tint is drawn after the base paint, over the whole frame.
        /// </summary>
        public override void paint(IGraphics g) {
            base.paint(g);
            if (tint is color c) {
                g.fillRect(new rectangle(0, 0, frame.width, frame.height), c);
            }
        }

        /// <summary>Styles a child view, if there is one.</summary>
        void child<T>(T view, System.Action<T> style) where T : class {
            // A null child is skipped, so styling works before `create`.
            if (view != null) {
                style(view);
            }
        }

        /// <summary>The view's bounds: its own size, at its origin.</summary>
        new rectangle bounds => new rectangle(0, 0, frame.width, frame.height);

        readonly ixsavo.view.crosssections.library.soft_keyboard_layout softKeyboarding = new ixsavo.view.crosssections.library.soft_keyboard_layout();

        readonly safe_area_insets safeAreaInsets = new safe_area_insets();
        /// <summary>Edits the insets the view keeps free on the target (the window's safe area).</summary>
        void safeAreaInsetForId(string target, System.Action<safe_area_insets> edit) {
            edit(safeAreaInsets);
        }
    }
}

/*
 * Opens the material library screen. `create` builds the view and gives its panel the beam design
 * controller and that controller's colour scheme. It then sets the context and wires the back
 * action. Each time the screen appears, the panel reloads from the current state inside a
 * persistence transaction.
 */
using jalrofen.app;
using jalrofen.config;
using ixsavo.model.design;
using ixsavo.view.design.controller;
using jalrofen.view;


namespace ixsavo.view.materiallibrary {
    class MaterialActivity : PortableController<MaterialActivityView> {
        PersistenceService persistenceService => userContext.GetService<PersistenceService>();

        public override void create() {
            view = new MaterialActivityView();
            // The view's children must exist here, because the next lines set properties on its
            // material panel.
            view.create();
            
            var beamDesignViewController = userContext.GetService<BeamDesignViewController>();
            view.materialLibraryPanel.theme = beamDesignViewController.colorScheme;
            view.materialLibraryPanel.designViewController = beamDesignViewController;

            // The context set in `initView` reaches the panel only because `view.create()` has
            // already made it.
            initView();
            wireEvents();
        }

        public override void viewWillAppear() {
            base.viewWillAppear();

            // The reload runs between `begin_transaction` and `end_transaction`.
            persistenceService.begin_transaction();
            view?.materialLibraryPanel.initializeFromCurrentState();
            persistenceService.end_transaction();
        }

        public override void initView() {
            if (view != null) {
                view.userContext = userContext;
                view.headerBackgroundColor = userContext.ViewController.colorScheme.navBarBackground;
                view.context = new material_activity_context(persistenceService);
                view.enableSafeArea = TargetPlatformX.show_toolbars_with_safe_area;
            }
        }

        public override void wireEvents() {
            if (view != null) {
                // The view calls this when its toolbar's back button is pressed, which dismisses
                // the screen.
                view.onBack = onBack;
            }
            
            base.wireEvents();
        }

        public override void unwireEvents() {
            if (view != null) {
                view.onBack = null;
            }
            
            base.unwireEvents();
        }

        void onBack() {
            dismiss();
        }
    }
}

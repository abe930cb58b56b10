using System.Collections.Generic;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using beamer.crosssection.controller;
using beamer.crosssection.info;
using jalrofen.view;
using ixsavo.crosssection.info;
using ixsavo.crosssection.library;
using ixsavo.view.geometrylibrary;
using ixsavo.view.summary;


namespace ixsavo.view.materiallibrary {
    /// <summary>
    /// The host widget for the Material Library panel itself, handles initialization and passing references to the panel.
    /// </summary>
    class DeflectionCrossSectionsActivity : PortableController<SelectCrossSectionPanel> {
        PersistenceService persistenceService => userContext.GetService<PersistenceService>();

        public override void create() {
            view = new SelectCrossSectionPanel();

            // Must be assigned before wireEvents, which subscribes to this view's close button.
            view.shapeSummaryView = new DeflectionShapeSummaryView();
            view.shapeSummaryView.focusContext = new jalrofen.utils.FocusContext("section summary"); // what a touch on its drawing releases

            initView();
            wireEvents();
        }

        public override void initView() {
            if (view != null) {
                view.state = ViewState.create(userContext, persistenceService);
            }
        }

        public override void viewWillAppear() {
            base.viewWillAppear();
            // When nothing is selected, the named default section is shown.
            var item = userContext.CrossSectionsDB?.ItemForColumnName(view?.selection?.name ?? "MC9X23.9");
            var rotation = item?.ToFlippedI();
            
            // The view refresh runs inside one persistence transaction.
            persistenceService.begin_transaction();
            if (view != null) {
                // Units and notation reach the summary before the shape and rotation are sent.
                view.shapeSummaryView.style(userContext.units, userContext.numberDisplayNotation);
                view.sendPropsAndRefreshView(item, rotation);
                view.receivePropsView(item, rotation, view.shapeSummaryView);
            }
            persistenceService.end_transaction();
        }

        public override void wireEvents() {
            unwireEvents(); // wired in create and again as the screen appears: its handlers once
            if (view != null) {
                view.didSelectShape += viewDidSelectShape;
                view.shapeSummaryView.closeButton.onTapWithoutDrag += viewDidCancel;
                view.cell_onUpdate = onUpdateCell;
                view.wireEvents();
            }
            
            base.wireEvents();
        }

        public override void unwireEvents() {
            if (view != null) {
                view.didSelectShape -= viewDidSelectShape;
                view.shapeSummaryView.closeButton.onTapWithoutDrag -= viewDidCancel;
                view.cell_onUpdate = null;
                view.unwireEvents();
            }
            
            base.unwireEvents();
        }

        /// <summary>
        /// Action to run when a new shape is selected, persisting the changed shape
        /// and updating the view to reflect its changes.
        /// </summary>
        void viewDidSelectShape(ShapeInfo shape, int rotation) {
            persistenceService.begin_transaction();
            if (view != null) {
                // The favourite is stored and merged before the view refreshes. The edit
                // controller is told only after the transaction ends.
                view.state.user_design_model.AddFavoriteShapeInfo(shape.AiscColumnName(), rotation);
                view.state.user_design_model.merge_user_persisted_items();

                var selectedItem = userContext.CrossSectionsDB?.ItemForColumnName(shape.ColumnName);
                view.sendPropsAndRefreshView(selectedItem, rotation);
                view.receivePropsView(selectedItem, rotation, view.shapeSummaryView);
            }
            persistenceService.end_transaction();
            userContext.ViewController?.editController.handleShapeSelectedFromLibrary(shape, rotation);
        }

        /// <summary>
        /// Action to run when the user asks to close the view
        /// </summary>
        void viewDidCancel() {
            dismiss();
        }

        /// <summary>
        /// Populates a cell with the type's program logic, and updates the color scheme if necessary.
        /// </summary>
        void onUpdateCell(PortableCellView cell, string renderHint) {
            // A category with no rows leaves the cell untouched.
            var row = userContext.CrossSectionsDB?.CrossSectionRows?.ts_category_index(renderHint) ?? new List<ShapeInfo>();
            if (row.Count == 0) {
                return;
            }
            var maybeFavorite = new FavoritesUtil().favoritesForCategory(renderHint, (totalElementCount) => {
                return userContext.UserTypesDB?.get_profile_favorites("null", totalElementCount) ?? new System.Collections.Generic.List<FavoriteUserTypesProfile>();
            });
            var icon = new TypeIcon().iconForCategoryName(renderHint);
            // A favourite's description takes precedence over the icon's.
            var description = maybeFavorite?.description ?? icon.description;

            cell.receiveProps(row, renderHint, color.clear, description);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Threading;
using AppKit;
using Beamer.structural.views;
using beamer.view;
using beamer.view.design;
using beamer.view.design.editor;
using beamer.view.design.editor.layout;
using beamer.view.print;
using Foundation;
using jalrofen;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.model.design;
using ixsavo.view.design;
using ixsavo.view.design.controller;
using ixsavo.view.util;
using UIKit;

namespace ixsavo.view.home
{
    partial class DesignListView : PortableGroupView
    {
        /// <summary>
        /// The home screen: a toolbar, the new-design strip, cards for the saved designs and a
        /// read-only preview of the selected one.
        /// </summary>
        private HomeTopToolbar homeTopToolbar;
        internal CreateNewModelView createNewModelView;
        internal CardListView cardListView;
        private ReadOnlyDesignView previewDesignView;
        user_context _userContext;

        public user_context userContext { set { _userContext = value; } }

        PersistenceService persistenceService => PersistenceService.Default;

        public override void create()
        {
            homeTopToolbar = new HomeTopToolbar();
            homeTopToolbar.userContext = _userContext;

            createNewModelView = new CreateNewModelView();
            createNewModelView.onNewCardClicked = handleModelTypeSelected;

            cardListView = new CardListView();
            cardListView.fOnLayoutCell = layoutCell;
            // Cards follow the order of BeamModels. handleDelete and saveAndSelectDesign rely on
            // that order.
            var allDesigns = _userContext.BeamModels.Select(m => m.modelId).ToArray();
            cardListView.addCells(allDesigns);

            previewDesignView = new ReadOnlyDesignView();
            previewDesignView.userContext = _userContext;
            // The preview gets its own read-only controller, separate from the one created when a
            // design is opened for editing.
            previewDesignView.appController = new BeamDesignViewController { userContext = _userContext, readOnlyMode = true };

            Add(homeTopToolbar, createNewModelView, cardListView, previewDesignView);
            // This needs previewDesignView to exist, because the export buttons read from it each
            // time they export.
            homeTopToolbar.selectedDesignView = previewDesignView;

            LayoutSubviews();
            base.create();
        }

        public override void style()
        {
            // The date format from the user's preferences is applied through DateDisplayFacade,
            // which is shared by everything that formats dates.
            DateDisplayFacade.DateToStringMilliseconds = _userContext.design_preferences.dateFormatting.toFunc();
        }

        public override void wireEvents()
        {
            homeTopToolbar.wireEvents();

            cardListView.selectedIds.onValueChanged += () =>
            {
                // An empty selection disables edit here. Enabling it is left to the click, delete
                // and select handlers.
                if (cardListView.selectedIds.Length == 0) homeTopToolbar.editButton.isEnabled = false;
                homeTopToolbar.displayEditButton = cardListView.selectedIds.Length != 0;
                homeTopToolbar.LayoutSubviews();
            };

            homeTopToolbar.editButton.onClick += (_) =>
            {
                if (cardListView.selectedIds.Length != 0)
                    openEditViewForModel(cardListView.selectedIds.First());
            };

            previewDesignView.wireEvents();
        }

        internal void openEditViewForModel(string id)
        {
            // A design whose file is gone is not opened, and nothing is reported.
            try
            {
                var designController = new BeamDesignViewController();
                designController.userUnits = _userContext.units; // before openModel queues the first calculation
                designController.openModel(id, true);
                Platform.Current.UIFramework.pushActivity<DesignViewActivity>(_userContext, designController, new activity_props());
            }
            catch (FileNotFoundException)
            {
            }
        }

        public override void unwireEvents()
        {
            homeTopToolbar.unwireEvents();
            cardListView.fOnLayoutCell = null;
            createNewModelView.onNewCardClicked = null;
            previewDesignView.unwireEvents();
        }

        public override void LayoutSubviews()
        {
            var _frame = Frame;
            // The toolbar spans the full width at toolbarHeight. The other views are placed below
            // it.
            homeTopToolbar.Frame = _frame.with_height(BeamerViewDefn.toolbarHeight);

            if (ViewFrame.isCurrentDeviceMobile)
                layoutMobileView(_frame);
            else
                layoutDesktopView(_frame);
        }

        void layoutMobileView(rectangle _frame)
        {
            var cardListWidth = _frame.width;

            createNewModelView.Frame = _frame
                .left_top_aligned(
                    size: (width: _frame.width, height: BeamerViewDefn.createNewModelViewHeightMobile))
                .translate(dx: 0, dy: homeTopToolbar.Frame.height);

            cardListView.Frame = _frame
                .left_bottom_aligned(
                    size: (width: cardListWidth,
                            height: _frame.height - createNewModelView.Frame.height - homeTopToolbar.Frame.height))
                .translate(dx: 0, dy: homeTopToolbar.Frame.height + createNewModelView.Frame.height);

            // On mobile the preview is laid out with zero size.
            previewDesignView.Frame = _frame.left_top_aligned(size: (width: 0, height: 0)).translate(dx: 0,
                dy: homeTopToolbar.Frame.height);
        }

        void layoutDesktopView(rectangle _frame)
        {
            var _itemspadding = BeamerViewDefn.cardHeight;
            // For example, width 1000, cardHeight 100 and card width 300 give a list 500 − 50 +
            // 150 = 600 wide, moved by 50 − 150 = −100 in x.
            var cardListWidth = _frame.width / 2 - _itemspadding / 2 + BeamerViewDefn.cardSize.width / 2;

            createNewModelView.Frame = new rectangle(0, homeTopToolbar.Frame.height,
                    _frame.width, BeamerViewDefn.createNewModelViewHeightDesktop);

            cardListView.Frame = _frame
                .left_bottom_aligned(
                    size: (width: cardListWidth,
                            height: _frame.height - createNewModelView.Frame.height - homeTopToolbar.Frame.height
                            - _itemspadding / 2))
                .translate(dx: _itemspadding / 2 - BeamerViewDefn.cardSize.width / 2,
                            dy: homeTopToolbar.Frame.height + createNewModelView.Frame.height);

            // The preview takes the width right of the card list's frameMaxX, so the card list
            // must be laid out first.
            previewDesignView.Frame = _frame
                .right_bottom_aligned(size: (width: _frame.width - cardListView.frameMaxX,
                    height: _frame.height - createNewModelView.Frame.height - homeTopToolbar.Frame.height
                            - _itemspadding / 2))
                .translate(dx: 0,
                            dy: homeTopToolbar.Frame.height + createNewModelView.Frame.height);
        }

        private void handleDelete(string id)
        {
            // Ids are taken before removal so that a neighbour can be found by its offset in the
            // old order.
            var designsBefore = _userContext.BeamModels.Select(m => m.modelId).ToArray();
            ixsavo.view.client.DesignFileClient.deleteFile(id, _userContext);
            _userContext.BeamModels.RemoveAll(m => m.modelId == id);
            cardListView.removeCells(new[] {id});

            var allDesigns = _userContext.BeamModels.Select(m => m.modelId).ToArray();

            if (allDesigns.Length == 0)
            {
                selectAndSetPreviewModel(null);
            }
            else if (allDesigns.Length == 1)
            {
                selectAndSetPreviewModel(allDesigns.First());
            }
            else
            {
                // The card after the deleted one is selected, or the one before it when there is
                // no card after.
                var id_of_model_to_select = cardListView.indexOfCellByOffset(designsBefore, id, 1);

                if (string.IsNullOrEmpty(id_of_model_to_select))
                {
                    id_of_model_to_select = cardListView.indexOfCellByOffset(designsBefore, id, -1);
                }

                selectAndSetPreviewModel(id_of_model_to_select);
            }

            homeTopToolbar.editButton.isEnabled = cardListView.selectedIds.Length != 0;

            // when no card is selected, we want to show the create buttons only, so dont update
            // the visibility of the design editor
            if(cardListView.selectedIds.Length != 0) updateDesignEditorVisibility();
        }

        public override void onUpdateViewModel()
        {
            cardListView.reloadModels(_userContext.BeamModels.Select(m => m.modelId).ToArray(), true);
            updateDesignEditorVisibility();
        }

        void selectAndSetPreviewModel(string id)
        {
            // No id clears the preview's design, the selection and the edit button.
            if (id == null)
            {
                previewDesignView.contentScrollView.designData = new design_editor_model_data();
                cardListView.selectCellsByIds(new string[] { }, true, true, true);
                homeTopToolbar.editButton.isEnabled = false;
                updateDesignEditorVisibility();
            }
            else
            {
                var model = persistenceService.ModelFileIO.get(id).option;
                previewDesignView.contentScrollView.designData = new design_editor_model_data(model);
                cardListView.selectCellsByIds(new[] { id }, true, true, true);
                updateDesignEditorVisibility();
                homeTopToolbar.editButton.isEnabled = cardListView.selectedIds.Length != 0;
            }
        }

        // Shows the selected design's preview beside the list, or no preview while none is selected.
        void updateDesignEditorVisibility()
        {
            previewDesignView.hidden = cardListView.selectedIds.Length == 0;
        }

        void layoutCell(PortableCellView cell, string id)
        {
            ((DesignCardCellView)cell).setDesignModel(persistenceService.ModelFileIO.get(id).option, persistenceService.SectionFileIO.get(id).option);

            // The same handler is reassigned for every cell that is laid out.
            cardListView.onDelete = handleDelete;

            cell.onClick = () =>
            {
                // Holding the modifier adds this card to the selection instead of replacing it.
                var selectModifierIsPressed = NSApplication.CheckForModifiers(_sender: null);

                cardListView.selectCellsByIds(new string[] { id }, updateAllCells: true, notifyListeners: true,
                    clearSelections: !selectModifierIsPressed);

                LayoutSubviews();

                homeTopToolbar.editButton.isEnabled = cardListView.selectedIds.Length != 0;
                updateDesignEditorVisibility();
            };

            // A double-click makes this card the only selection, then opens it for editing.
            cell.onDoubleClick = () =>
            {
                cardListView.selectCellsByIds(new[] { id }, true, true, true);
                openEditViewForModel(id);
            };

            var isselected = cardListView.selectedIds.Contains(id);
            cell.isselected = isselected;

            // Show currently loaded model
            if (isselected)
            {
                var model = persistenceService.ModelFileIO.get(id).option;
                previewDesignView.contentScrollView.designData = new design_editor_model_data(model);
            }
        }

        void handleModelTypeSelected(BeamAnalysisModel model)
        {
            var designController = new BeamDesignViewController();
            designController.CreateNewModel();
        }

        void saveAndSelectDesign(BeamAnalysisModel model)
        {
            persistenceService.ModelFileIO.save(model);
            _userContext.RememberModel(model);

            var allDesigns = _userContext.BeamModels.Select(m => m.modelId).ToArray();
            cardListView.reloadModels(allDesigns);

            // The design just remembered is taken to be last in BeamModels. This is null when the
            // list is empty.
            var lastSelectedId = allDesigns.LastOrDefault();

            updateDesignEditorVisibility();

            // some lag here before plots are rendered
            jalrofen_dispatch.StartOnNewThread(() =>
            {
                // The new card is selected five seconds later, on another thread.
                Thread.Sleep(5000);
                cardListView.selectCellsByIds(new[] { lastSelectedId });
            });
        }
    }
}

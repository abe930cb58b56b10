/*
 * Implements the design controller's actions: moving the numpad onto a field, scrolling a field
 * into view, clearing focus, and loading a design or a read-only revision. It also reacts to
 * load-row selection, toggles absolute coordinates and copies display settings into the card
 * controllers. Loading fetches through the persistence service, runs the Preloader, then installs
 * the model without dispatch. It then sets the read-only flag, whose setter handles undo and
 * warning clean-up. Numpad entry relies on the isNumpadMode setter to clear and disable undo, and
 * on updateNumpadLayout afterwards.
 */
using Beamer.Yo;
using ixsavo.model.design.loads;
using jalrofen.view;
using jalrofen.geometry;
using ixsavo.model.design;
using beamer.view;
using System.Collections.Generic;
using System;
using jalrofen.config;
using jalrofen.app;
using denario.model.transfer;
using beamer.model.crosssection;
using jalrofen.drawing;
using ixsavo.view.design.controller.edit;
using beamer.cloud;
using ixsavo.model.error;
using jalrofen.numerics;
using jalrofen.model;
using jalrofen.vectors;
using jalrofen.model.history.edit;
using beamer.model.crosssection.undo_actions;
using beamer.model.crosssection.reference_types;
using ixsavo.model.dto.reference;
using ixsavo.view.beam.controller.selection;
using beamer.model.material;
using ixsavo.model.calc;
using jalrofen.diagnostics;
using ixsavo.model.render;
using ixsavo.model.rb;
using Jalrofen.Yo;
using ixsavo.mapping.yo;
using denario.model.transfer.factory;
using ixsavo.view.beam.controller;
using ixsavo.view.materiallibrary;
using ixsavo.view.materiallibrary.MaterialCards;
using ixsavo.dao;
using ixsavo.model.reference;
using beamer.model.shape.composition;
using ixsavo.model.design.controller;
using ixsavo.model.calculation;
using ixsavo.model.calculation.strength.moment;
using denario.model.transfer.results;
using beamer.model.specification.nds;
using ixsavo.model.design.controller.undo;
using Ixsavo.Yo;
using Ixsavo.Components;
using ixsavo.view.beam;
using ixsavo.view.design.numpad;

namespace ixsavo.view.design.controller
{
    internal partial class DesignViewController : GlobalNumpadController
    {
        /// <summary>
        /// Moves numeric entry to the given label controller. It records an undo entry for its
        /// current text and strips focus from every other focusable editor view. It then optionally
        /// scrolls the given rectangle into view, wires selection to the numpad and turns numpad
        /// mode on.
        /// </summary>
        public void triggerStartOrTransferNumpadMode(APortableView viewWithinScrollview, jalrofen.drawing.rectangle? rectWithinView, BindableLabelController controller, FocusableView excludedView)
        {
            targetedController = controller;
            // keep a ref in case it gets cleared
            FocusableView contentView = controller.control;
            // Any callback left by a previous wiring runs first; the ?. skips it when none is set.
            unwireSelectionFromNumpadCallback?.Invoke();
            controller.markAsRendered(false);
            undoHistoryController.registerAndSaveEdit(contentView is IFocusablePopUpButton? new ARegularizedFocusablePortableViewUndoHistory.TextEdit(contentView, controller.text): new ARegularizedFocusablePortableViewUndoHistory.TextEdit((FocusableView)controller.control, controller.text));
            foreach (APortableView descendentView in editController.views)
            {
                // The scroll-view target, the explicitly excluded view and the target's own
                // control keep their focus.
                if (descendentView == viewWithinScrollview || descendentView == excludedView || descendentView == contentView) {
                    continue;
                }
                if (descendentView is FocusableView focusableView) {
                    if (((IFocusableView)focusableView).isFocused) {
                        focusableView.clearFocus(viewWithinScrollview);
                    }
                }
            }
            // With no rectangle the view is not scrolled at all, even though scrollToView itself
            // accepts null.
            if (rectWithinView !=null) {
                scrollToView(viewWithinScrollview, rectWithinView);
            }
            wireUpSelectionToNumpadCallback(controller, _userUnits);
            // Entering numpad mode through the property clears and disables undo; only then is the
            // keypad layout updated.
            isNumpadMode = true;
            updateNumpadLayout();
        }
        /// <summary>
        /// Builds the frame to reveal and hands it to scrollFrameIntoView. With no view, a
        /// 521-by-236 frame is placed over the shared swapper's compromise region; otherwise the
        /// wrapped view's frame is used. A non-null rectWithinView narrows that frame via its x, y,
        /// width and height.
        /// </summary>
        public void scrollToView(IPortableView viewWithinScrollview, jalrofen.drawing.rectangle? rectWithinView)
        {
            geometry.Rectangle frameWithinScrollView;
            if (viewWithinScrollview == null) {
                frameWithinScrollView = new model.RectangularMutableGeometry();
                frameWithinScrollView.width = 521;
                frameWithinScrollView.height = 236;
                var rect = VirtualScrollViewSwapper._shared.compromiseRegionInParentView;
                frameWithinScrollView.content = geometry_.make(rect);
            }
            else{
                // These casts throw InvalidCastException if the view or its wrapped view is of
                // another type.
                var annotationView = (AStatefulPortableView)viewWithinScrollview;
                var hierarchalParentModificationView = (APortableView)annotationView.getWrappedView;
                frameWithinScrollView = geometry_.wrap(hierarchalParentModificationView.frame) as geometry.Rectangle;
            }
            geometry.Rectangle frame = rectWithinView == null ? frameWithinScrollView : frameWithinScrollView.proportionalSubrectSizeWithRelativeOriginPoint(rectWithinView.Value.x, rectWithinView.Value.y, rectWithinView.Value.width, rectWithinView.Value.height);
            scrollFrameIntoView(frame);
        }
        public void clearAllFocus(FocusableView? sender = null)
        {
            var focusableView = sender;
            if (focusableView != null){
                // The sender's own focus is cleared directly; the other views are handled by
                // clearPortableFocus.
                focusableView.clearFocus();
            }
            clearPortableFocus(sender);
        }
        public void clearPortableFocus(FocusableView? sender = null)
        {
            // Without a registered requestViewsToClearInteraction callback nothing happens, and
            // the sender is always skipped.
            if (requestViewsToClearInteraction != null) {
                foreach (APortableView descendentView in editController.views)
                {
                    if (descendentView != sender &&  descendentView is FocusableView focusableView) {
                        requestViewsToClearInteraction(focusableView);
                    }
                }
            }
        }
        public void setBlankModel()
        {
            viewModelController.clear();
            // Leaving read-only mode with false does not touch undo history or warnings.
            readOnlyMode = false;
        }
        /// <summary>
        /// async void: callers cannot await this or catch its failures. The model is swapped in
        /// only after both the load and the preload complete. Undo history is then cleared so edits
        /// from the previous design cannot be undone into this one.
        /// </summary>
        public async void editStart(string id)
        {
            var persistedModel = await persistenceService.LoadModel(id);
            await beamer.dao.Preloader.preloadBeamAnalysisAndAttachments(persistedModel);
            viewModelController.setModelNoDispatch(persistedModel);
            readOnlyMode = false;
            undoHistoryController.Clear();
        }
        public async void viewRevisionStart(string? maybeId, string revisionId)
        {
            PersistedBeamAnalysisModel revision;
            // With a design id the revision is loaded through the instance service; without one,
            // FileSystemPersistenceService's static LoadRevision is used.
            if (maybeId != null) {
                revision = await persistenceService.LoadModelRevision(maybeId, revisionId);
            }
            else {
                revision = await FileSystemPersistenceService.LoadRevision(revisionId);
            }
            await beamer.dao.Preloader.preloadBeamAnalysisAndAttachments(revision);
            viewModelController.setModelNoDispatch(maybeId == null ? revision : revision);
            // Revisions are always shown read-only, and that setter clears undo history and limit
            // warnings.
            readOnlyMode = true;
        }
        public void handleLoadPanelValueChanging()
        {
            subViewClearsNumpadMode(); // This is here so the numpad closes if loading another point load or constraint, or other situations
            handleLoadPanelValueChanged();
        }
        public void handleLoadPanelValueChanged()
        {
            relayoutScrollView();
        }
        /// <summary>
        /// Selects the load with the given id. If the selected range differs from BeamDrawingData's
        /// reference start or length, it is reset first. An unknown id clears the selection
        /// instead.
        /// </summary>
        public void onSelectLoadRow(string id)
        {
            beamer.dao.IBeamLoad? maybeLoad = viewModelController.findLoadById(id);
            if (maybeLoad != null) {
                if (viewModelController.selectedRange.start != BeamDrawingData.rangeRefStart || viewModelController.selectedRange.length != BeamDrawingData.rangeRefLength) {
                    viewModelController.selectedRange = new geometry_.Range(BeamDrawingData.rangeRefStart, BeamDrawingData.rangeRefLength);
                }
                viewModelController.selectLoad(id);
            }
            else {
                viewModelController.clearSelection();
            }
        }
        public void selectLoadInEditor(string id)
        {
            editController.selectLoadById(id);
        }
        public void setReadOnlyMode(bool value)
        {
            readOnlyMode = value;
        }
        public void recalculate(bool forceImmediate)
        {
            calculationController.recalculate(forceImmediate);
        }
        public void onSelectedRangeChanged()
        {
            equationsSelectedRangeController.onSelectedRangeChanged();
        }
        public void toggleAbsoluteCoords()
        {
            // The property setter already copies the flag to both ruler models; the rulers are
            // then invalidated so they redraw, and the edit controller receives the new value.
            usingAbsoluteCoords = ! _usingAbsoluteCoords;
            rulerModel.invalidateAndUpdate();
            verticalRulerModel!.invalidateAndUpdate();
            editController!.usingAbsoluteCoords = _usingAbsoluteCoords;
        }
        public void _propagateRangeToResultsPanel()
        {
            // Defers rather than propagating immediately; the deferred object decides when the
            // range reaches the results panel.
            propagateRangeToResultsPanel.defer();
        }
        public void copyModelSettingsToControllers()
        {
            // Collects both rulers and five card controllers from the view model, with the results
            // summary card chosen by _displayResultsModules. The edit controller then applies
            // notation, units and moment flip to all seven.
            List<APortableViewController> controllers = new List<APortableViewController>()
            {
                rulerModel,
                verticalRulerModel!,
                viewModelController.beamSetupMaterialCardController,
                viewModelController.beamSetupSectionCardController,
                viewModelController.loadAndConstraintCardController,
                viewModelController.limitsCardController,
                viewModelController.resultsSummaryCardController(_displayResultsModules)
            };
            editController.copyModelSettings(_notation, _userUnits, _flipMoment, controllers);
        }
    }
}

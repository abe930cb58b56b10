/*
 * Holds the design screen controller's settings and mode flags and pushes each change out to the
 * sub-controllers that depend on it. Turning on read-only mode or entering numpad mode clears undo
 * history. Absolute-coordinate mode is mirrored into both ruler models. Changes to notation, units
 * or moment sign re-run copyModelSettingsToControllers so every card reformats. Panel-visibility
 * setters refresh the left and right buttons, and the beam-view callbacks forward highlights to
 * the interaction controller and redraw annotations.
 */
using Beamer.Yo;
using ixsavo.model.design.loads;
using jalrofen.view;
using jalrofen.geometry;
using ixsavo.model.design;
using beamer.view;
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
using ixsavo.view.design.numpad;

namespace ixsavo.view.design.controller
{
    internal partial class DesignViewController : GlobalNumpadController
    {
        public user_context userContext
        {
            set
            {
                _userContext = value;
            }
        }
        public bool readOnlyMode
        {
            set
            {
                _readOnlyMode = value;
                // The edit controller receives every value, true or false. The clean-up below runs
                // only when entering read-only mode, dropping undo entries and limit warnings.
                editController.readOnlyMode = value;
                if (_readOnlyMode)
                {
                    undoHistoryController.Clear();
                    limitsCardController.warningText.Clear();
                }
            }
        }
        public bool usingAbsoluteCoords
        {
            set
            {
                _usingAbsoluteCoords = value;
                // Both rulers get the same flag so the horizontal and vertical scales never
                // disagree.
                rulerModel.usingAbsoluteCoords = value;
                verticalRulerModel.usingAbsoluteCoords = value;
            }
        }
        /// <summary>
        /// Each access returns the one static FileSystemPersistenceService instance.
        /// </summary>
        private PersistenceService persistenceService
        {
            get
            {
                return FileSystemPersistenceService.Instance;
            }
        }
        public Action throttledPropagateVisibleEquationPageIndex
        {
            set
            {
                equationsSelectedRangeController.throttledPropagateVisibleEquationPageIndex = value;
            }
        }
        public Action syncNumpadWithTouchUpdate
        {
            set { _syncNumpadWithTouchUpdate = value; }
        }
        public bool isNumpadMode
        {
            get { return _isNumpadMode; }
            // Private setter: only this class can enter or leave numpad mode.
            private set
            {
                _isNumpadMode = value;
                if (_isNumpadMode) {
                    undoHistoryController.Clear();
                }
                // Undo stays disabled for as long as numpad mode is on and is re-enabled on exit.
                // History is cleared only on entry.
                undoHistoryController.enabled = !_isNumpadMode;
            }
        }
        public bool displayResultsModules
        {
            get { return _displayResultsModules; }
        }
        public static bool isHorizontalPhoneWithRightEdgeNumpad
        {
            // Always false here, so any code branching on it takes the false branch.
            get { return false; }
        }
        public number_display_formatting notation
        {
            set
            {
                _notation = value;
                // Each formatting change re-sends the full set of notation, units and flip flag to
                // every controller, not just the changed value.
                copyModelSettingsToControllers();
            }
        }
        public LightweightUserUnitsFacade userUnits
        {
            set
            {
                _userUnits = value;
                copyModelSettingsToControllers();
            }
        }
        public bool flipMoment
        {
            set
            {
                _flipMoment = value;
                copyModelSettingsToControllers();
            }
        }
        public bool displayShapeEditor
        {
            get { return _displayShapeEditor; }
        }
        public bool displayingToolPanel
        {
            set
            {
                _displayingToolPanel = value;
                // Either panel changing visibility re-evaluates which edge buttons are shown.
                showHideLeftRightButtons();
            }
        }
        public bool displayingResultsPanel
        {
            set
            {
                _displayingResultsPanel = value;
                showHideLeftRightButtons();
            }
        }
        public void beamViewChangesCommitted()
        {
            refreshAnnotationViews();
        }
        public void beamViewSelectionChanged()
        {
            // Highlights reach the interaction controller before the annotation views redraw.
            beamInteractionController.viewModelChanged(viewModelController.highlights);
            refreshAnnotationViews();
        }
        public void beamViewModelChanging()
        {
            // Any focused portable view loses focus as soon as the beam view signals a pending
            // model change.
            unfocusAllPortableViews();
        }
    }
}

/*
 * Keeps a ruler's world place, its screen x and its two place labels in step as the ruler is
 * dragged along the diagrams or given a place by typing. A drag runs beginDraggingState, then
 * UpdateDrag for each move, then endDraggingState or cancelDraggingState. The diagrams' controller
 * does every screen/world conversion and grid snap. After a change, propagateUpdate recomputes the
 * ruler's values and marks it dirty, and updateViewModel redraws both labels.
 */
using System;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.model.design.loads;
using ixsavo.view.beam;
using ixsavo.view.design.bottomruler;
using ixsavo.view.design.diagrams;

namespace ixsavo.view.design.ruler
{
    internal partial class RulerController : ITouchableController, ISelectableController
    {
        private string _unitSemantic;

        /// <summary>
        /// One assignment chain gives the same units' kind name to the field and to both labels.
        /// </summary>
        public string unitSemantic { set => _unitSemantic = rulerView.leftPositionLabelController.unitSemantic = rulerView.rightPositionLabelController.unitSemantic = value; }
        RulerPseudoModel rulerModel
        {
            // The model is read only from the left label, and the as cast yields null if that
            // label holds anything else; the setter writes it to both labels.
            get => rulerView.leftPositionLabelController.beamOnWhichThisExists as RulerPseudoModel;
            set => rulerView.leftPositionLabelController.beamOnWhichThisExists = rulerView.rightPositionLabelController.beamOnWhichThisExists = value;
        }

        public RulerView rulerView;

        /// <summary>Whether the ruler is picked up (the diagrams' selection); its labels are drawn as selected.</summary>
        public bool selected { get; set; }
        public DiagramsInteractionController diagramsInteractionController;

        /// <summary>
        /// Set by beginDraggingState and cleared by clearDrag; UpdateDrag treats non-null as an
        /// open drag, and cancel restores this place.
        /// </summary>
        private Nullable<value_with_units> originalPositionForCancel;

        /// <summary>
        /// This is the distance from the press to the ruler's line, so the line keeps its grip
        /// point. A press at x 110 with the ruler at 100 gives 10, and the pointer at 150 then puts
        /// the ruler at 140.
        /// </summary>
        private double touchOffset;

        public void updateViewModel()
        {
            rulerView.leftPositionLabelController.invalidate();
            rulerView.rightPositionLabelController.invalidate();
        }

        public void beginDraggingState(jalrofen.vectors.Vector location, Vector velocity)
        {
            // A second begin during an open drag keeps the first offset and the first original
            // place.
            if (originalPositionForCancel != null) return; // already in dragging state

            touchOffset = location.x - rulerView.rulerScreenLocation;
            originalPositionForCancel = rulerModel.position;
        }

        public void endDraggingState()
        {
            diagramsInteractionController.translateScreenToWorldHorizontal(rulerModel);
            propagateUpdate();
            // Values are computed for the unsnapped place, then again for the snapped one.
            rulerModel.position = diagramsInteractionController.snapToGrid(rulerModel.position);
            propagateUpdate();
            // The screen x is derived back from the snapped world place, so the line sits on the
            // grid.
            rulerView.rulerScreenLocation = diagramsInteractionController.translateWorldToScreen(rulerModel);
            updateViewModel();

            clearDrag();
        }

        public void cancelDraggingState()
        {
            // When no place was recorded, the current place is snapped and redrawn as it is.
            if (originalPositionForCancel.HasValue) rulerModel.position = (value_with_units)originalPositionForCancel;
            diagramsInteractionController.translateScreenToWorldHorizontal(rulerModel);
            propagateUpdate();
            rulerModel.position = diagramsInteractionController.snapToGrid(rulerModel.position);
            rulerView.rulerScreenLocation = diagramsInteractionController.translateWorldToScreen(rulerModel);
            updateViewModel();

            clearDrag();
        }

        /// <summary>Reads the results at the ruler's place (set by the diagrams' controller).</summary>
        public Action calculateRulerValues { get; set; }

        /// <summary>The drag is over: nothing to go back to on cancel.</summary>
        void clearDrag()
        {
            originalPositionForCancel = null;
        }

        void propagateUpdate()
        {
            // The calculator is optional, but the ruler is marked dirty either way.
            calculateRulerValues?.Invoke();
            diagramsInteractionController.setRulerDirty();
        }

        void applyScreenLocation(double screenLocation, bool snapToGrid)
        {
            // Placing from a screen x ends any open drag, so a later UpdateDrag returns false.
            clearDrag();

            var adjustedLocation = screenLocation - touchOffset;

            var modelLocationForScreen = diagramsInteractionController.translateScreenToWorldX(adjustedLocation);
            if (snapToGrid) modelLocationForScreen = diagramsInteractionController.snapToGrid(modelLocationForScreen);
            rulerModel.position = modelLocationForScreen;

            propagateUpdate();

            rulerView.rulerScreenLocation = diagramsInteractionController.translateWorldToScreen(rulerModel);
            updateViewModel();

            // The offset is used once; later placements start from zero unless a new drag records
            // one.
            touchOffset = 0;
        }

        /// <summary>Moves the ruler with the pointer (no snapping while dragging).</summary>
        public bool UpdateDrag(jalrofen.vectors.Vector location, Vector velocity)
        {
            // With no open drag this returns false and leaves the ruler untouched.
            if (originalPositionForCancel == null) return false;

            // The world place follows the pointer unsnapped, and the screen x is the pointer minus
            // the grip offset rather than being re-derived.
            var screenLocation = location.x - touchOffset;
            rulerModel.position = diagramsInteractionController.translateScreenToWorldX(screenLocation);
            rulerView.rulerScreenLocation = screenLocation;
            propagateUpdate();
            updateViewModel();
            return true;
        }

        /// <summary>The ruler's line, widened to 44 px, is where a press picks it up.</summary>
        public rectangle[] getPrimaryHitRegions()
        {
            var f = rulerView.frame;
            // With the ruler at x 200, the box runs from 178 to 222 over the frame's full height.
            return new[] { new rectangle(rulerView.rulerScreenLocation - 22, f.y, 44, f.height) };
        }

        public void setModelLocation(double beamLocationX, bool snapToGrid)
        {
            // Only the model place changes here: no values are recomputed and the view is not
            // redrawn.
            var modelLocationForScreen = diagramsInteractionController.translateScreenHorizontalToWorld(beamLocationX);
            if (snapToGrid) modelLocationForScreen = diagramsInteractionController.snapToGrid(modelLocationForScreen);
            rulerModel.position = modelLocationForScreen;
        }

        public void onLabelValueChange()
        {
            // The left label's typed place wins, and the right one is read only when the left is
            // null.
            var newModelLocation = rulerView.leftPositionLabelController.value;
            if (newModelLocation == null) newModelLocation = rulerView.rightPositionLabelController.value;
            rulerView.leftPositionLabelController.value = rulerView.rightPositionLabelController.value = null; // each typed place is taken once

            diagramsInteractionController.translateScreenToWorldHorizontal(rulerModel);
            // When nothing was typed, the current place is kept and only snapped.
            if (newModelLocation != null) rulerModel.position = (value_with_units)newModelLocation;
            rulerModel.position = diagramsInteractionController.snapToGrid(rulerModel.position);
            rulerView.rulerScreenLocation = diagramsInteractionController.translateWorldToScreen(rulerModel);

            updateViewModel();
        }

        public void applyUserUnits()
        {
            rulerView.leftPositionLabelController.lightweightUserUnits = rulerView.rightPositionLabelController.lightweightUserUnits = diagramsInteractionController.userUnits;
        }

        public void initModel(RulerPseudoModel rulerModel)
        {
            this.rulerModel = rulerModel;

            rulerView.leftPositionLabelController.maxValue = rulerView.rightPositionLabelController.maxValue = rulerModel.displayReferencePosition;

            rulerView.leftPositionLabelController.modelBinding = new RulerModelBinding() { model = rulerModel, unit_dimension = unit_dimension.position };
            // The right label measures a length from the right end, and the left label measures a
            // position from the left end.
            rulerView.rightPositionLabelController.modelBinding = new RulerModelBinding() { model = rulerModel, unit_dimension = unit_dimension.length };

            // This is read after maxValue is set, because the label's units fall back to the
            // maximum's display units or units until a value is typed.
            rulerModel.rightSideDisplayUnits = rulerView.rightPositionLabelController.userUnits;
        }
    }
}

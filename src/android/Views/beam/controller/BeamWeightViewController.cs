/*
 * Controls the view of a beam's own weight shown as a distributed load: interaction is off and
 * UpdateDrag always reports no movement, so it never follows the finger. Its view and model come
 * from the base class's loadView and Model, cast with as.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.model.design.loads;
using static ixsavo.model.design.loads.LoadModelEx;

namespace ixsavo.view.beam.controller {
  internal class BeamWeightViewController : AbstractLoadOrSupportInteractionController {
    public override bool enableInteraction {
      get => false;
    }

    private loads.DistributedForceView loadView2 {
      get => loadView as loads.DistributedForceView;
    }

    private LoadModelEx ModelAsLoadModelEx {
      get => Model as LoadModelEx;
    }

    public override void beginDraggingState(Vector fingerLocation, Vector velocity) {
    }

    public override void endDraggingState() {
    }

    public override void setAtScreenLocationOnBeam() {
    }

    public override void updatePositionMarkerValues() {
    }

    // The beam's weight lies along the whole beam: it is not dragged.
    public override bool UpdateDrag(Vector location, Vector velocity) {
      return false;
    }
  }
}

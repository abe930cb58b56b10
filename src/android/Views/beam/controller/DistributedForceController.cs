/*
 * Controls a distributed load on the beam view, built on the shared load-or-support interaction
 * base. Its view and model are reached by casting the base's loadView and Model with as, which
 * gives null when the view is not a DistributedForceView or the model not a LoadModelEx.
 */
using jalrofen.animation;
using jalrofen.vectors;
using ixsavo.app;
using ixsavo.app.solver;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view;
using ixsavo.view.beam;
using ixsavo.view.beam.loads;
using ixsavo.view.messaging;
using static ixsavo.app.core;
using static ixsavo.app.Events;
using static ixsavo.view.beam.controller.LoadViewUtils;
using static ixsavo.view.beam.controller.LoadViewModelController;

namespace ixsavo.view.beam.controller {
  internal class DistributedForceController : AbstractLoadOrSupportInteractionController {
    public loads.DistributedForceView loadView2 {
      get => loadView as loads.DistributedForceView;
    }

    public LoadModelEx ModelAsLoadModelEx {
      get => Model as LoadModelEx;
    }

    public override void beginDraggingState(Vector fingerLocation, Vector velocity) {
    }

    public override void endDraggingState() {
    }

    private void updateIsFlipped() {
    }

    public override void setAtScreenLocationOnBeam() {
    }

    public void setButtonSpriteAtScreenLocation(Vector location) {
    }

    public override void updatePositionMarkerValues() {
    }

    /// <summary>
    /// Returns dragTo's result for the finger location; the velocity is not used.
    /// </summary>
    public override bool UpdateDrag(Vector location, Vector velocity) {
      return dragTo(location);
    }
  }
}

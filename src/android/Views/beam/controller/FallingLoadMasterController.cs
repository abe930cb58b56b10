using jalrofen.utils;
using System.Collections.Generic;
using jalrofen.system;

namespace ixsavo.view.beam.controller {
  internal class FallingLoadMasterController {
    private IAnimationService animationServiceValue;

    public IAnimationService animationService {
      set => animationServiceValue = value;
    }

    public BeamInteractionController beamController;

    private readonly HashSet<AbstractLoadOrSupportInteractionController> fallingLoads = new HashSet<AbstractLoadOrSupportInteractionController>();
    private readonly Lockable fallingLoadsLockable;

    // The design whose loads fall, and the physics of each of its loads and supports.
    public ixsavo.model.design.BeamAnalysisModel designModel;
    public readonly physics_models physicsModels = new physics_models();
    private AbstractLoadOrSupportInteractionController stepped;

    // The thing of the load last stepped (the one being dragged).
    public ixsavo.model.design.loads.IThingOnABeam Model => stepped?.Model;

    // Takes the view's loads into the physics and steps them; the dragged one is the controller's selection.
    public void step(BeamInteractionController controller, bool dragging) {
      // Rebuilt from the view's current loads on every step, so loads that were removed drop out
      // of the physics.
      physicsModels.containers = controller.view.loadViewList.ConvertAll(v => v.controller.PhysicsController);
      // Cleared when not dragging, which makes Model null.
      stepped = dragging ? controller.selectionAsLoadController : null;
      foreach (var physics in physicsModels.containers)
        if (!physics.waivePhysics)
          physics.step(physics.dT);
    }

    // Puts each load that takes part back at its place on the beam.
    public void apply() {
      // Uses the containers from the last step. Before any step the list is empty and nothing
      // moves.
      foreach (var physics in physicsModels.containers)
        if (!physics.waivePhysics)
          physics.loadController?.setAtScreenLocationOnBeam();
    }

    internal class physics_models {
      public List<FallingLoadController> containers = new List<FallingLoadController>();
    }

    public void beginLoadFallingAnimation(AbstractLoadOrSupportInteractionController[] loads) {
    }

    private void triggerOrRefreshAnimationLoop() {
    }
  }
}

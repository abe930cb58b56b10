using jalrofen.vectors;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.controller {
  internal class FallingLoadController : ParticlePhysicsController {
    public AbstractLoadOrSupportInteractionController loadController;
    /// <summary>
    /// Another name for loadController, not a separate reference.
    /// </summary>
    public AbstractLoadOrSupportInteractionController controller => loadController;

    public bool isWithinVisibleRegion;
    // What the load bears after the latest calculation.
    public PhysicsSnapshot physicsSnapshot;
    // A load taken off the beam takes no part in the physics.
    public bool waivePhysics;

    // A load dragged off the beam's line falls back to it when let go.
    public void setConditionallySelectedBarsBasedOnPhysics(LoadView loadView, BeamInteractionController beamController) {
      // A load whose physics is waived never falls, even when it is off the centreline.
      loadView.isFalling = !waivePhysics && !loadView.isOnBeamCenterline;
    }

    public FallingLoadController() {
    }

    public void initFall() {
    }

    private void updateLoadControllerOnTick(ParticlePhysicsController physicsController) {
    }

    public override void step(double dT) {
    }
  }
}

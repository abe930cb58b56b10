using jalrofen.vectors;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.controller {
  internal class FallingLoadController : ParticlePhysicsController {
    public AbstractLoadOrSupportInteractionController loadController;

    public bool isWithinVisibleRegion;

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

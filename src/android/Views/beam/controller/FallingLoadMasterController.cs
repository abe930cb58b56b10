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

    public void beginLoadFallingAnimation(AbstractLoadOrSupportInteractionController[] loads) {
    }

    private void triggerOrRefreshAnimationLoop() {
    }
  }
}

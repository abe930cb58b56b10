using jalrofen.vectors;
using ixsavo.model.design.loads;
using static ixsavo.app.core;
using static ixsavo.view.beam.controller.LoadViewUtils;
using loads = ixsavo.view.beam.loads;

namespace ixsavo.view.beam.controller {
  internal class LoadViewModelController {
    public void updateNextViewStateDueToFingerUpdate(Vector touchLocation, Vector touchLocationAdjustment, ixsavo.view.beam.loads.LoadView loadView, SinglePointThingOnABeam singlePointModel, BeamView beamView) {
    }

    public void updateNextViewStateForLoadOnBeam(ixsavo.view.beam.loads.LoadView loadView, SinglePointThingOnABeam singlePointModel, BeamView beamView) {
    }

    public void updateDistributedForceViewStateDueToFingerUpdate(loads.DistributedForceView loadView, LoadModelEx loadModelEx,
      BeamView beamView,
      Vector touchLocation, Vector touchLocationAdjustment) {
    }

    public void updateNextViewStateForLoadOnBeam(BeamView beamView, loads.DistributedForceView loadView, LoadModelEx loadModelEx) {
    }
  }
}

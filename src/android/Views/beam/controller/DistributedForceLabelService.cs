using jalrofen.config;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.model.design.loads;
using ixsavo.view.numpad;
using static ixsavo.app.color;

namespace ixsavo.view.beam.controller {
  internal class DistributedForceLabelService {
    public void readFromModel(NumpadState ModelState, LoadModelEx m, MarkerType viewMode, value_with_units beamLengthWUnits, bool isFlippedState) {
    }

    public void writeToModel(LoadModelEx m, MarkerType viewMode, double value, unit_info units, value_with_units beamLength, bool isFlippedState) {
    }

    public void sortMarkers(IBeamObjectLabelController[] ret, bool? persistentIsFlipped) {
    }
  }
}

using jalrofen.config;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.model.design.loads;
using ixsavo.view.numpad;
using static ixsavo.app.color;

namespace ixsavo.view.beam.controller {
  internal class DistributedForceLabelService {
    // Told when the markers must be laid out again, and when one starts or stops being controlled by the finger.
    public System.Action markersDidInvalidate;
    public System.Action markerIsControlledStateDidChange;
    public jalrofen.app.number_display_formatting numberDisplayFormatting;
    // What keeps the service alive while the view is.
    public readonly ReferenceList references = new ReferenceList();

    // Starts with the markers invalid, so that they are laid out on the first drawing.
    public void initialize() {
      markersDidInvalidate?.Invoke();
    }

    public void readFromModel(NumpadState ModelState, LoadModelEx m, MarkerType viewMode, value_with_units beamLengthWUnits, bool isFlippedState) {
      // With a flipped load, marker 1 reads the second end and marker 2 the first.
      var value = markerValue(m, viewMode, beamLengthWUnits, isFlippedState);
      // Falls back to the stored units when the value has no display units.
      ModelState.units = value.displayUnits ?? value.units;
      ModelState.value = value;
    }

    // The value a marker of a distributed load shows; when the load is flipped its ends swap.
    static value_with_units markerValue(LoadModelEx m, MarkerType viewMode, value_with_units beamLength, bool flipped) {
      switch (viewMode) {
        case MarkerType.Magnitude1: return flipped ? m.magnitude2 : m.magnitude1;
        case MarkerType.Magnitude2: return flipped ? m.magnitude1 : m.magnitude2;
        case MarkerType.Position1: return flipped ? m.position2 : m.position1;
        case MarkerType.Position2: return flipped ? m.position1 : m.position2;
        case MarkerType.PositionZ:
          var end = flipped ? m.position1 : m.position2;
          // PositionZ is measured from the far end. For example, on a beam of 6 with the end at
          // 4.5 it shows 1.5. Only the numbers are subtracted, so the beam length must be in the
          // end's units.
          return new value_with_units(beamLength.value - end.value, end.units, end.displayUnits);
        // Only the five distributed-load markers are valid; any other marker throws.
        default: throw new System.ArgumentException("not a marker of a distributed load: " + viewMode);
      }
    }

    /// <summary>
    /// Mirror of markerValue: a flipped load writes to the opposite end, and PositionZ is turned
    /// back into a position from the start.
    /// </summary>
    public void writeToModel(LoadModelEx m, MarkerType viewMode, double value, unit_info units, value_with_units beamLength, bool isFlippedState) {
      // The stored units and the display units are both set to the given units.
      var v = new value_with_units(value, units, units);
      // Marker types not listed here leave the model unchanged.
      switch (viewMode) {
        case MarkerType.Magnitude1: if (isFlippedState) m.magnitude2 = v; else m.magnitude1 = v; break;
        case MarkerType.Magnitude2: if (isFlippedState) m.magnitude1 = v; else m.magnitude2 = v; break;
        case MarkerType.Position1: if (isFlippedState) m.position2 = v; else m.position1 = v; break;
        case MarkerType.Position2: if (isFlippedState) m.position1 = v; else m.position2 = v; break;
        case MarkerType.PositionZ:
          v.value = beamLength.value - value;
          if (isFlippedState) m.position1 = v; else m.position2 = v;
          break;
      }
    }

    public void sortMarkers(IBeamObjectLabelController[] ret, bool? persistentIsFlipped) {
      // Sorted by the numeric order of MarkerType; a flipped load reverses that order. A null flip
      // state counts as not flipped.
      System.Array.Sort(ret, (a, b) => ((int)a.MarkerType).CompareTo((int)b.MarkerType));
      if (persistentIsFlipped == true)
        System.Array.Reverse(ret);
    }
  }
}

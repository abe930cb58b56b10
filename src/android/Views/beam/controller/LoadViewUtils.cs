/*
 * Shared load-view constant: the flip threshold is twenty millimetres, converted to points on
 * every read.
 */
using jalrofen.numerics;
using ixsavo.model.design;
using static ixsavo.app.core;
using static ixsavo.app.units;
using static ixsavo.model.design.loads.LoadModelEx;

namespace ixsavo.view.beam.controller {
  internal static class LoadViewUtils {
    public static double THRESHOLD_TO_FLIP_LOAD {
      get => millimetresToPoints(20m);
    }
  }
}

/*
 * Declares an empty static class in the beam controller namespace, importing solver and load
 * types.
 */
using jalrofen.config;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.app.solver;
using ixsavo.model.design.loads;
using ixsavo.model.solver;
using static ixsavo.view.beam.controller.LoadViewUtils;

namespace ixsavo.view.beam.controller {
  internal static class CalculationResultsReaderService {
  }
}

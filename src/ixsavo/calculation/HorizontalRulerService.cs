/*
 * Holds one shared instance of EquationBeamPlotServices, created when the class initialises.
 */
using ixsavo.plots;

namespace ixsavo.calculation {

   static class HorizontalRulerService {
        public static readonly EquationBeamPlotServices equationBeamPlotServices = new EquationBeamPlotServices();
    }
}

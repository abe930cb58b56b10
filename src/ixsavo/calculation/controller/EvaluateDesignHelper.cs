/*
 * Holds shared service instances for evaluating designs: beam plots, equations and plot segments.
 */
namespace ixsavo.calculation.controller {

   static class EvaluateDesignHelper {
        public static readonly ixsavo.plots.EquationBeamPlotServices equationBeamPlotServices = new ixsavo.plots.EquationBeamPlotServices();
        /// <summary>
        /// Each service is created once and reused by every caller of this class.
        /// </summary>
        static readonly ixsavo.equations.EquationServices equationsServices = new ixsavo.equations.EquationServices();
        static readonly ixsavo.plots.PlotSegmentsService plotSegmentsService = new ixsavo.plots.PlotSegmentsService();
    }

}

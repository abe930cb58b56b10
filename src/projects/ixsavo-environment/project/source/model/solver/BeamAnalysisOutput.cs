using beamer.model.primitives;
using beamer.model.render;
using jalrofen.vectors;
using ixsavo.model.beam;
using ixsavo.model.design;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.plots.diagrams_render.model.gizmos;
using ixsavo.plots;

namespace ixsavo.model.solver
{
    /// <summary> Deflection results developed by SolveBeam for use in the view in app.cs.  Adds plot values
    /// for debug purposes.  </summary>
    internal struct beam_analysis_output
    {
        /// <summary>The deflection y at the points of <see cref="resultantPlots"/>.x.</summary>
        public Vector bendingCurve { get; set; }

        /// <summary>
        /// Its x holds the sample points. bendingCurve gives the deflection at those same points,
        /// so the two must keep the same length and order.
        /// </summary>
        public resultant_plot_vectors resultantPlots { get; set; }

        /// <summary>
        /// full_results.summary reads through this, and null passes on to it.
        /// </summary>
        public results_summary? resultsSummary { get; set; }

        /// <summary>Per span, its equations range by range.</summary>
        public (SubProblem, EquationPartition[])[] equations { get; set; }
        /// <summary>All ranges of all spans, left to right.</summary>
        public (SubProblem, EquationPartition)[] flattenedEquations { get; set; }
        /// <summary>Sampled values, one segment per range.</summary>
        public (SubProblem, plot_segment)[] plotSegments { get; set; }

        /// <summary>
        /// Whether the view shows these results at all.
        /// </summary>
        public bool displayResults { get; set; }
    }
}

/*
 * Gathers the results of a beam analysis, such as the bending curve, resultant plots, summary,
 * equations and plot segments, as write-only properties with no getters.
 */
using beamer.analysis;
using beamer.analysis.outputs.equation_item_sets;
using beamer.analysis.outputs.plots;
using jalrofen.numerics;
using jalrofen.util;
using jalrofen.util.logging;
using jalrofen.vectors;
using ixsavo.model.equations;
using ixsavo.plots;

namespace ixsavo.model.solver
{
    struct beam_analysis_output
    {
        public Vector bendingCurve { set { } }

        public ixsavo.model.plots.resultant_plot_vectors resultantPlots { set { } }

        public results_summary? resultsSummary { set { } }

        /// <summary>
        /// Each entry pairs a subproblem with all of its equation partitions; flattenedEquations
        /// holds one partition per entry instead.
        /// </summary>
        public (SubProblem, EquationPartition[])[] equations { set { } }

        public (SubProblem, EquationPartition)[] flattenedEquations { set { } }

        public (SubProblem, plot_segment)[] plotSegments { set { } }

        public bool displayResults { set { } }
    }
}

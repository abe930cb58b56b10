using beamer.model.primitives.force;
using beamer.model.render;
using jalrofen.numerics;
using ixsavo.model.beam;
using ixsavo.model.design;
using ixsavo.model.plots.diagrams_render.model.gizmos;
using ixsavo.model.plots;
using ixsavo.model.solver;
using ixsavo.view.settings;
using ixsavo.crosssection;

namespace ixsavo.model.calculation
{
    /// <summary>Everything one calculation of a beam gives: its input, the reactions, the equations, plots and summary.</summary>
    internal struct full_results
    {
        /// <summary>
        /// Nullable: there may be no flags for a run.
        /// </summary>
        public solver_output_flags? outputFlags { get; set; }
        public solver_input input { get; set; }
        public reactions_solution reactions { get; set; }
        /// <summary>Null when no solution was found (unstable, or failing the equilibrium check).</summary>
        public beam_analysis_output? analysis { get; set; }
        /// <summary>What the partitioner changed in the input (dropped, merged, clipped), in words.</summary>
        public string[] notes { get; set; }

        /// <summary>
        /// Null both when analysis is null and when the analysis has no summary, so a caller has to
        /// handle either case.
        /// </summary>
        public results_summary? summary => analysis?.resultsSummary;
    }
}

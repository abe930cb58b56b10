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
        public Vector bendingCurve { set; private get; }

        public resultant_plot_vectors resultantPlots { set; private get;  }

        public results_summary? resultsSummary { set; private get;  }

        public (SubProblem, EquationPartition[])[] equations { set; private get; }
        public (SubProblem, EquationPartition)[] flattenedEquations { set; private get; }
        public (SubProblem, plot_segment)[] plotSegments { set; private get; }

        public bool displayResults { set; private get; }
    }
}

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
    internal struct full_results
    {
        public solver_output_flags? outputFlags { get; set; }
    }
}

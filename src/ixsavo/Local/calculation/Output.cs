/*
 * Holds the full results of a calculation; as shown, it carries only a write-only, nullable set of
 * solver output flags.
 */
using beamer.analysis.outputs;
using beamer.analysis.outputs.equation_item_sets;
using beamer.model;
using beamer.util.logging;
using jalrofen.util;
using jalrofen.util.data;
using limitstate;
using ixsavo.model.design;
using ixsavo.model.material;
using ixsavo.model.output.equation_item_sets;
using ixsavo.model.providers;
using ixsavo.model.report;
using ixsavo.model.solver;
using ixsavo.plots;

namespace ixsavo.model.calculation
{
    struct full_results
    {
        public solver_output_flags? outputFlags { set { } }
    }
}

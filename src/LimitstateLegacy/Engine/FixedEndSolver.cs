using ixsavo.solver;
using jalrofen.numerics;
using ixsavo.model.equations;
using ixsavo.model.solver;
using ixsavo.model.cases.loading;
using System.Runtime.CompilerServices;

namespace ixsavo.solver
{
    class FixedEndSolver
    {
        private readonly LegacyReactionService reactionService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FixedEndSolver() {
        }

        public struct constant_components_solution
        {
            public SinglePlotValue constantComponentsAtX1;
            public SinglePlotValue constantComponentsAtX2;
        }
    }
}

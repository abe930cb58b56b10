using System.Collections.Generic;
using jalrofen.numerics;
using ixsavo.model.cases.loading;
using ixsavo.model.equations;
using ixsavo.model.solver;
using System.Runtime.CompilerServices;

namespace ixsavo.solver
{
    class ProblemPartitionerService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void labelConstraintIndices(IEnumerable<ConstraintPrimitive> constraints)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void prependAndAppendFloatingConstraints(List<ConstraintPrimitive> constraints, double beamLength)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void handleSpecialCases(List<ConstraintPrimitive> constraints, double beamLength) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void assignReactionsToSubProblems(SubProblem[] subProblems, ReactionPrimitive[] reactions) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProblemPartitionerService() {
        }
    }
}

using jalrofen.numerics;
using MathNet.Numerics.LinearAlgebra;
using ixsavo.model.solver;
using System.Runtime.CompilerServices;

namespace ixsavo.solver
{
    class MatrixMethodServices
    {
        private const double EQUILIBRIUM_RATIO_THRESHOLD = 1e-6;

        private readonly MatrixMethodSolver solver;
        private readonly ProblemPartitionerService partitioner;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MatrixMethodServices()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void performSanityCheck(solver_input solverInput, ref reactions_solution solution)
        {
        }
    }
}

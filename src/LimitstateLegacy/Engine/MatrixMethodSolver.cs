using jalrofen.logger;
using jalrofen.numerics;
using MathNet.Numerics.LinearAlgebra;
using ixsavo.model.app;
using ixsavo.model.app.problem;
using ixsavo.model.solver;
using System.Runtime.CompilerServices;

namespace ixsavo.solver
{
    class MatrixMethodSolver
    {
        private readonly FixedEndSolver fixedEndSolver;
        private readonly MatrixLoader loader;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addNegativeFixedEndSolutionToGlobalMatrix(int[] addresses, NumericVector fe, NumericRowMatrix globalMatrix)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addStiffnessToGlobalMatrix(int[] addresses, NumericMatrix src, NumericRowMatrix dst) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MatrixMethodSolver()
        {
        }
    }
}

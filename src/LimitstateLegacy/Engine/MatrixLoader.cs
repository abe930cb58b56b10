using System.Collections.Generic;
using ixsavo.model.solver;
using System.Runtime.CompilerServices;

namespace ixsavo.solver
{
    class MatrixLoader
    {
        private readonly Dictionary<string, int> map;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MatrixLoader()
        {
        }
    }
}

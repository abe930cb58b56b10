using ixsavo.model.solver;
using ixsavo.model.cases.loading;
using jalrofen.numerics;
using ixsavo.model.equations;
using jalrofen.mvc;
using System.Runtime.CompilerServices;

namespace ixsavo.solver
{
    class LegacyReactionService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LegacyReactionService()
        {
        }
    }
}

using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace jalrofen.util.logging
{
    static class DebugAssert
    {
        /// <summary>Stops a debug build when <paramref name="condition"/> does not hold.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void mustBeTrue(bool condition)
        {
            Debug.Assert(condition);
        }
    }
}

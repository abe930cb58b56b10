/*
 * Exception for a defensive check that stores how many stack frames to skip, zero by default, in
 * the inherited field.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.system
{
    class DefensiveException : JalrofenException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefensiveException(string message, int stackTraceSkipCount = 0) : base(message)
        {
            this.stackTraceSkipCount = stackTraceSkipCount;
        }
    }
}

/*
 * Exception for a delayed failure; its constructor is never inlined.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.system
{
    class DelayedException : JalrofenException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelayedException(string message) : base(message) { }
    }
}

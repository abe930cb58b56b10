/*
 * Exception for a failed sanity check; its constructor is never inlined.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.system
{
    class SanityException : JalrofenException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SanityException(string message) : base(message) { }
    }
}

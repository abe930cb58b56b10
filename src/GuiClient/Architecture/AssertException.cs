/*
 * Exception for a failed assertion; its constructor is never inlined.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.system
{
    class AssertException : JalrofenException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssertException(string message) : base(message) { }
    }
}

/*
 * An abstract base with no members; only subclasses can call its protected constructor.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.drawing
{
    internal abstract class Image   
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Image() {
            
        }
    }
}

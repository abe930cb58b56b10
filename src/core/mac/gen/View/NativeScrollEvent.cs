using System.Runtime.CompilerServices;
using jalrofen.vectors;

namespace jalrofen.nativeEvent
{
    /// <summary>
    /// A native scroll view moved its content: where its visible part now starts.
    /// </summary>
    internal class NativeScrollEvent
    {
        public Vector offset { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NativeScrollEvent(Vector offset)
        {
            this.offset = offset;
        }
    }
}

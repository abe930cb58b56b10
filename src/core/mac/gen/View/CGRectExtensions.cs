/*
 * Converts a CoreGraphics rectangle to the portable rectangle, copying its origin and size
 * unchanged.
 */
using System.Runtime.CompilerServices;
using CoreGraphics;
using jalrofen.drawing;

namespace jalrofen.view
{
    internal static class CGRectExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static rectangle toNativeRectangle(this CGRect r)
            => new rectangle(r.X, r.Y, r.Width, r.Height);
    }
}

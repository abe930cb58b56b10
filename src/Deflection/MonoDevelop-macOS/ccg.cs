using System.Runtime.CompilerServices;
using CoreGraphics;
using jalrofen.vectors;

namespace jalrofen.drawing
{
    /// <summary>
    /// Conversions between CoreGraphics and the portable drawing types.
    /// </summary>
    internal static class ccg
    {
        /// <summary>
        /// Copies the fields one to one, with no change of origin or axis direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CGRect CGRectFromRectangle(rectangle rect)
        {
            return new CGRect(rect.X, rect.Y, rect.Width, rect.Height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector pointFromCGPoint(CGPoint p)
        {
            return new Vector(p.X, p.Y);
        }

        /// <summary>
        /// The graphics drawing on the current NSGraphicsContext (the one a view's DrawRect draws in).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IGraphics CurrentContextAsGraphics()
        {
            // A new OsxGraphics on each call; use it only while a current context exists, as
            // inside DrawRect.
            return new OsxGraphics();
        }

        /// <summary>
        /// Only an OsxGraphics can be clipped; any other IGraphics throws InvalidCastException
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void clip(this IGraphics g, CGRect rect)
        {
            ((OsxGraphics)g).NativeGraphics.ClipToRect(rect);
        }
    }
}

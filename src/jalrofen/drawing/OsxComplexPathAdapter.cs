/*
 * Carries out path commands on a Core Graphics context, narrowing each double argument to float,
 * so ComplexPath.exec can replay a recorded path onto macOS drawing.
 */
using CoreGraphics;
using System.Runtime.CompilerServices;

namespace jalrofen.drawing {
    class OsxComplexPathAdapter : INativeComplexPathAdapter {
        /// <summary>
        /// Must be set before any method runs; with a null context each call throws
        /// NullReferenceException.
        /// </summary>
        public CGContext ctx;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addArc(double x, double y, double radius, double startAngle, double endAngle, bool clockwise) {
            ctx.AddArc((float)x, (float)y, (float)radius, (float)startAngle, (float)endAngle, clockwise);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void lineTo(double x, double y) {
            ctx.AddLineToPoint((float)x, (float)y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void moveTo(double x, double y) {
            ctx.MoveTo((float)x, (float)y);
        }
    }
}

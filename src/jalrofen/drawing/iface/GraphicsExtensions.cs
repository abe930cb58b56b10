/*
 * Extension methods on IGraphics that build common shapes and aligned text out of the interface's
 * primitive calls. Rounded rectangles, ellipses and lines are laid out as point lists in a
 * GraphicsPath or VectorGraphicsPath, then handed to DrawPath or FillPath through the Draw and
 * Fill helpers. Rectangle outlines become four separate lines. The string helpers only choose the
 * alignment pair passed to DrawString. The rectangle overloads forward rect.A and rect.B to the
 * versions that take two corner vectors.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.vectors;

namespace jalrofen.drawing {
    internal static class GraphicsExtensions {
        /// <summary>
        /// Swaps the argument order to match IGraphics.DrawPath, which takes the pen first; Fill
        /// below does the same for FillPath.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Draw(this IGraphics g, IGraphicsPath path, Pen pen) => g.DrawPath(pen, path);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fill(this IGraphics g, IGraphicsPath path, Brush brush) => g.FillPath(brush, path);
        /// <summary>
        /// Outlines the box spanned by corners a and b, cutting each corner with a straight
        /// diagonal that starts boundedRadius along both edges, not with an arc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawRoundedRectangle(this IGraphics g, Pen pen, Vector a, Vector b, double radius) {
            // The cut is capped at half the shorter side, so cuts on opposite ends of an edge
            // never overlap: a = (0, 0), b = (10, 4), radius 5 gives min(5, min(2, 5)) = 2.
            double boundedRadius = Math.Min(Math.Abs((b - a)[VectorDirection.X]) / 2, Math.Min(Math.Abs((b - a)[VectorDirection.Y]) / 2, radius));
            var corner1_Bottom = a;
            var corner1_Right = new Vector(b.X, a.Y);
            var corner2_Bottom = new Vector(a.X, b.Y);
            var corner2_Right = b;

            // GraphicsPath.Dispose does nothing, so the using block only limits the variable's
            // scope.
            using (var path = new GraphicsPath()) {
                // Each AddLines call appends a segment's start and end, so every joint appears
                // twice in the list. The calls trace the top edge, the cut at corner1_Right, the
                // right edge, the cut at b, the bottom edge, the cut at corner2_Bottom, the left
                // edge and the last cut. For a = (0, 0), b = (10, 6) and a cut of 2, the points
                // run (2, 0), (8, 0), (10, 2), (10, 4), (8, 6), (2, 6), (0, 4), (0, 2), then back
                // to (2, 0).
                path.AddLines(new Vector(corner1_Bottom[VectorDirection.X] + boundedRadius, corner1_Bottom[VectorDirection.Y]), new Vector(corner1_Right[VectorDirection.X] - boundedRadius, corner1_Right[VectorDirection.Y]));
                path.AddLines(new Vector(corner1_Right[VectorDirection.X] - boundedRadius, corner1_Right[VectorDirection.Y]), new Vector(corner1_Right[VectorDirection.X], corner1_Right[VectorDirection.Y] + boundedRadius));
                path.AddLines(new Vector(corner1_Right[VectorDirection.X], corner1_Right[VectorDirection.Y] + boundedRadius), new Vector(corner2_Right[VectorDirection.X], corner2_Right[VectorDirection.Y] - boundedRadius));
                path.AddLines(new Vector(corner2_Right[VectorDirection.X], corner2_Right[VectorDirection.Y] - boundedRadius), new Vector(corner2_Right[VectorDirection.X] - boundedRadius, corner2_Right[VectorDirection.Y]));
                path.AddLines(new Vector(corner2_Right[VectorDirection.X] - boundedRadius, corner2_Right[VectorDirection.Y]), new Vector(corner2_Bottom[VectorDirection.X] + boundedRadius, corner2_Bottom[VectorDirection.Y]));
                path.AddLines(new Vector(corner2_Bottom[VectorDirection.X] + boundedRadius, corner2_Bottom[VectorDirection.Y]), new Vector(corner2_Bottom[VectorDirection.X], corner2_Bottom[VectorDirection.Y] - boundedRadius));
                path.AddLines(new Vector(corner2_Bottom[VectorDirection.X], corner2_Bottom[VectorDirection.Y] - boundedRadius), new Vector(corner1_Bottom[VectorDirection.X], corner1_Bottom[VectorDirection.Y] + boundedRadius));
                // This last segment ends at (a.x + boundedRadius, a.y), the path's first point, so
                // the outline meets itself without CloseFigure.
                path.AddLines(new Vector(corner1_Bottom[VectorDirection.X], corner1_Bottom[VectorDirection.Y] + boundedRadius), new Vector(corner1_Bottom[VectorDirection.X] + boundedRadius, corner1_Bottom[VectorDirection.Y]));
                g.Draw(path, pen);
            }
        }
        /// <summary>
        /// Same point layout as DrawRoundedRectangle, written with X and Y instead of the indexer,
        /// then filled with brush.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillRoundedRectangle(this IGraphics g, Brush brush, Vector a, Vector b, double radius) {
            double boundedRadius = Math.Min(Math.Abs((b - a)[VectorDirection.X]) / 2, Math.Min(Math.Abs((b - a)[VectorDirection.Y]) / 2, radius));
            var corner1_Bottom = a;
            var corner1_Right = new Vector(b.X, a.Y);
            var corner2_Bottom = new Vector(a.X, b.Y);
            var corner2_Right = b;

            using (var path = new GraphicsPath()) {
                path.AddLines(new Vector(corner1_Bottom.X + boundedRadius, corner1_Bottom.Y), new Vector(corner1_Right.X - boundedRadius, corner1_Right.Y));
                path.AddLines(new Vector(corner1_Right.X - boundedRadius, corner1_Right.Y), new Vector(corner1_Right.X, corner1_Right.Y + boundedRadius));
                path.AddLines(new Vector(corner1_Right.X, corner1_Right.Y + boundedRadius), new Vector(corner2_Right.X, corner2_Right.Y - boundedRadius));
                path.AddLines(new Vector(corner2_Right.X, corner2_Right.Y - boundedRadius), new Vector(corner2_Right.X - boundedRadius, corner2_Right.Y));
                path.AddLines(new Vector(corner2_Right.X - boundedRadius, corner2_Right.Y), new Vector(corner2_Bottom.X + boundedRadius, corner2_Bottom.Y));
                path.AddLines(new Vector(corner2_Bottom.X + boundedRadius, corner2_Bottom.Y), new Vector(corner2_Bottom.X, corner2_Bottom.Y - boundedRadius));
                path.AddLines(new Vector(corner2_Bottom.X, corner2_Bottom.Y - boundedRadius), new Vector(corner1_Bottom.X, corner1_Bottom.Y + boundedRadius));
                path.AddLines(new Vector(corner1_Bottom.X, corner1_Bottom.Y + boundedRadius), new Vector(corner1_Bottom.X + boundedRadius, corner1_Bottom.Y));
                g.Fill(path, brush);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawLine(this IGraphics g, Pen stroke, point pt1, point pt2) {
            // Builds a VectorGraphicsPath, unlike the GraphicsPath the other helpers use.
            var path = new VectorGraphicsPath();
            // VectorGraphicsPath.AddLines takes all x coordinates in one vector and all y
            // coordinates in the other. So (pt1.X, pt2.X) and (pt1.Y, pt2.Y) describe the two
            // points (pt1.X, pt1.Y) and (pt2.X, pt2.Y).
            path.AddLines(new Vector(pt1.X, pt2.X), new Vector(pt1.Y, pt2.Y));
            g.Draw(path, stroke);
        }
        /// <summary>
        /// The rectangle overloads pass rect.A and rect.B as the two corners, so the radius cap and
        /// the cut layout follow from those vectors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillRoundedRectangle(this IGraphics g, Brush fill, rectangle rect, double radius) {
            g.FillRoundedRectangle(fill, rect.A, rect.B, radius);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawRoundedRectangle(this IGraphics g, Pen stroke, rectangle rect, double radius) {
            g.DrawRoundedRectangle(stroke, rect.A, rect.B, radius);
        }

        /// <summary>
        /// Fills a polygon whose vertices all lie on the edges of rect: the middles of the left and
        /// right edges, plus points set by fixed weights of A and B. Each weight pair sums to 1, so
        /// every point stays between the two corners.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillEllipse(this IGraphics g, Brush fill, rectangle rect) {
            var path = new GraphicsPath();
            // Each AddLines call starts on the point the previous one ended on, so the run is
            // continuous and returns to the left-edge middle it began from.
            path.AddLines(new point(rect.A.x, (rect.B.y + rect.A.y) * .5), new point(rect.A.x, rect.A.y * .2785924f + rect.B.y * .7214076f), new point(rect.A.x * .2785925f + rect.B.x * .7214075f, rect.A.y));// up and to the right
            path.AddLines(new point(rect.A.x * .2785925f + rect.B.x * .7214075f, rect.A.y), new point(rect.A.x * .7214075f + rect.B.x * .2785924f, rect.A.y), new point(rect.B.x, rect.A.y * .2785924f + rect.B.y * .7214076f));
            path.AddLines(new point(rect.B.x, rect.A.y * .2785924f + rect.B.y * .7214076f), new point(rect.B.x, (rect.A.y + rect.B.y) * .5), new point(rect.B.x, rect.A.y * .7214075f + rect.B.y * .2785925f));
            path.AddLines(new point(rect.B.x, rect.A.y * .7214075f + rect.B.y * .2785925f), new point(rect.A.x * .7214075f + rect.B.x * .2785924f, rect.B.y), new point(rect.A.x * .2785925f + rect.B.x * .7214075f, rect.B.y));
            path.AddLines(new point(rect.A.x * .2785925f + rect.B.x * .7214075f, rect.B.y), new point(rect.A.x, rect.A.y * .7214075f + rect.B.y * .2785925f), new point(rect.A.x, (rect.A.y + rect.B.y) * .5));
            g.Fill(path, fill);
        }
        /// <summary>
        /// Outlines the same polygon that FillEllipse fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawEllipse(this IGraphics g, Pen stroke, rectangle rect) {
            var path = new GraphicsPath();
            path.AddLines(new point(rect.A.x, (rect.B.y + rect.A.y) * .5), new point(rect.A.x, rect.A.y * .2785924f + rect.B.y * .7214076f), new point(rect.A.x * .2785925f + rect.B.x * .7214075f, rect.A.y));// up and to the right
            path.AddLines(new point(rect.A.x * .2785925f + rect.B.x * .7214075f, rect.A.y), new point(rect.A.x * .7214075f + rect.B.x * .2785924f, rect.A.y), new point(rect.B.x, rect.A.y * .2785924f + rect.B.y * .7214076f));
            path.AddLines(new point(rect.B.x, rect.A.y * .2785924f + rect.B.y * .7214076f), new point(rect.B.x, (rect.A.y + rect.B.y) * .5), new point(rect.B.x, rect.A.y * .7214075f + rect.B.y * .2785925f));
            path.AddLines(new point(rect.B.x, rect.A.y * .7214075f + rect.B.y * .2785925f), new point(rect.A.x * .7214075f + rect.B.x * .2785924f, rect.B.y), new point(rect.A.x * .2785925f + rect.B.x * .7214075f, rect.B.y));
            path.AddLines(new point(rect.A.x * .2785925f + rect.B.x * .7214075f, rect.B.y), new point(rect.A.x, rect.A.y * .7214075f + rect.B.y * .2785925f), new point(rect.A.x, (rect.A.y + rect.B.y) * .5));
            g.Draw(path, stroke);
        }

        /// <summary>
        /// Four separate DrawLine calls, each building its own path, so the outline is four open
        /// paths rather than one closed path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawRectangle(this IGraphics g, Pen stroke, rectangle rect) {
            g.DrawLine(stroke, new point(rect.A.x, rect.A.y), new point(rect.B.x, rect.A.y));
            g.DrawLine(stroke, new point(rect.B.x, rect.A.y), new point(rect.B.x, rect.B.y));
            g.DrawLine(stroke, new point(rect.B.x, rect.B.y), new point(rect.A.x, rect.B.y));
            g.DrawLine(stroke, new point(rect.A.x, rect.B.y), new point(rect.A.x, rect.A.y));
        }
        /// <summary>
        /// Width and height come from B minus A, so a rectangle whose B lies left of or above A
        /// passes negative sizes straight through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillRectangle(this IGraphics g, Brush fill, rectangle rect) {
            g.FillRectangle(fill, rect.X, rect.Y, rect.B.x - rect.A.x, rect.B.y - rect.A.y);
        }
        /// <summary>
        /// Only rect's top-left corner is used; its size does not bound the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawString(this IGraphics g, string Text, Font font, SolidBrush solidBrush, rectangle rect) {
            g.DrawString(Text, font, solidBrush, rect.X, rect.Y);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawString(this IGraphics g, string Text, Font font, SolidBrush solidBrush, point pointF) {
            g.DrawString(Text, font, solidBrush, pointF.X, pointF.Y);
        }
        /// <summary>
        /// The aligned helpers pass an anchor point and an alignment pair to DrawString; here the
        /// anchor is (right, bottom) with Right and Below. How text sits around the anchor is up to
        /// the IGraphics implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawBottomRightAlignedString(this IGraphics g, string text, Font font, Brush fill, double right, double bottom) {
            g.DrawString(text, font, fill, right, bottom, HorizontalAlignment.Right, VerticalAlignment.Below);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawTopRightAlignedString(this IGraphics g,string text, Font font, Brush fill, double right, double top) {
            g.DrawString(text, font, fill, right, top, HorizontalAlignment.Right, VerticalAlignment.Above);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawTopLeftAlignedString(this IGraphics g,string text, Font font, Brush fill, double left, double top) {
            g.DrawString(text, font, fill, left, top,HorizontalAlignment.Left,VerticalAlignment.Above);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawCenterRightAlignedString(this IGraphics g,string text, Font font, Brush fill, double right, double cy) {
            g.DrawString(text, font, fill, right, cy, HorizontalAlignment.Right, VerticalAlignment.Center);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawCenterCenterAlignedString(this IGraphics g,string text, Font font, Brush fill, double cx, double cy) {
            g.DrawString(text, font, fill, cx, cy, HorizontalAlignment.Center, VerticalAlignment.Center);
        }
    }
}

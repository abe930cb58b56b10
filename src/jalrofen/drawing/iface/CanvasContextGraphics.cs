/*
 * Draws a shape the caller records as arcs on a fresh canvas_context. For each arc, primary style
 * first fills a circle in the fill colour, then strokes the arc.
 */
using System;
using System.Collections.Generic;

namespace jalrofen.drawing {
    internal static class CanvasContextGraphics {
        /// <summary>Builds a shape and draws it in the style.</summary>
        public static void draw(this IGraphics g, Action<canvas_context> build, IGraphics.drawStyle style) {
            var ctx = new canvas_context();
            build(ctx);
            foreach (var a in ctx.arcs) {
                if (style == IGraphics.drawStyle.primary)
                    g.FillEllipse(new SolidBrush(ctx.fillStyle), a.center.x - a.radius, a.center.y - a.radius, 2 * a.radius, 2 * a.radius);
                // DrawArc takes a sweep, so the end angle becomes end minus start.
                g.DrawArc(new Pen(ctx.strokeStyle, 1), a.center.x, a.center.y, a.radius, a.start, a.end - a.start, a.counterClockwise);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using jalrofen.vectors;

namespace jalrofen.drawing {
    internal partial interface IGraphics {
        /// <summary>How a shape built on a <see cref="canvas_context"/> is drawn: outlined, or filled and outlined.</summary>
        enum drawStyle { stroke, primary }
    }

    /// <summary>A shape built by arcs, with its outline and fill colours.</summary>
    internal class canvas_context {
        public color strokeStyle;
        public color fillStyle;
        internal readonly List<(Vector center, float radius, float start, float end, bool counterClockwise)> arcs = new List<(Vector, float, float, float, bool)>();

        public void arc(Vector center, float radius, float startAngle, float endAngle, bool counterClockwise) => arcs.Add((center, radius, startAngle, endAngle, counterClockwise));
    }

    internal static class CanvasContextGraphics {
        /// <summary>Builds a shape and draws it in the style.</summary>
        public static void draw(this IGraphics g, Action<canvas_context> build, IGraphics.drawStyle style) {
            var ctx = new canvas_context();
            build(ctx);
            foreach (var a in ctx.arcs) {
                if (style == IGraphics.drawStyle.primary)
                    g.FillEllipse(new SolidBrush(ctx.fillStyle), a.center.x - a.radius, a.center.y - a.radius, 2 * a.radius, 2 * a.radius);
                g.DrawArc(new Pen(ctx.strokeStyle, 1), a.center.x, a.center.y, a.radius, a.start, a.end - a.start, a.counterClockwise);
            }
        }
    }
}

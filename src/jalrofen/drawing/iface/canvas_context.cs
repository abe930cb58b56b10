/*
 * Records a shape's arcs and colours for CanvasContextGraphics.draw, which reads them after the
 * caller's build step.
 */
using System;
using System.Collections.Generic;
using jalrofen.vectors;

namespace jalrofen.drawing {
    /// <summary>A shape built by arcs, with its outline and fill colours.</summary>
    internal class canvas_context {
        public color strokeStyle;
        public color fillStyle;
        internal readonly List<(Vector center, float radius, float start, float end, bool counterClockwise)> arcs = new List<(Vector, float, float, float, bool)>();

        /// <summary>
        /// Only stores the arc; draw later strokes it from start through end.
        /// </summary>
        public void arc(Vector center, float radius, float startAngle, float endAngle, bool counterClockwise) => arcs.Add((center, radius, startAngle, endAngle, counterClockwise));
    }
}

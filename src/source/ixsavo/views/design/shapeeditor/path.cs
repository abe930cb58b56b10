using System;
using System.Linq;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.design.shapeeditor
{
    /// <summary>Closed outlines (a section's boundary and holes, a plot's filled curve) that the shape editor moves, scales, turns and draws.</summary>
    class path
    {
        public readonly point[][] outlines;

        public path(params point[][] outlines) { this.outlines = outlines; }

        path map(Func<point, point> f) => new path(outlines.Select(o => o.Select(f).ToArray()).ToArray());

        public path translate(Vector by) => map(p => new point(p.x + by.x, p.y + by.y));

        /// <summary>Scaled by (sx, sy) about the given point.</summary>
        public path scale(double sx, double sy, point about) => map(p => new point(about.x + (p.x - about.x) * sx, about.y + (p.y - about.y) * sy));

        /// <summary>Turned by the given degrees (clockwise, y up) about the pivot.</summary>
        public path rotate(hull pivot, double degrees)
        {
            double rad = degrees * Math.PI / 180, c = Math.Cos(rad), s = Math.Sin(rad);
            return map(q => new point(q.x * c + q.y * s, q.y * c - q.x * s));
        }

        public rectangle bounding_box
        {
            get
            {
                var all = outlines.SelectMany(o => o).ToArray();
                if (all.Length == 0) return new rectangle(0, 0, 0, 0);
                double minX = all.Min(p => p.x), minY = all.Min(p => p.y);
                return new rectangle(minX, minY, all.Max(p => p.x) - minX, all.Max(p => p.y) - minY);
            }
        }

        /// <summary>The part of the path beyond a view of the given size (a curve past the plotted range): none when it all fits.</summary>
        public ixsavo.model.Maybe<path> convert_to_realspace((double w, double h) size)
        {
            var beyond = outlines.Where(o => o.Any(p => p.x > size.w || p.x < 0)).ToArray();
            return beyond.Length == 0 ? default : ixsavo.model.Maybe<path>.of(new path(beyond));
        }

        public IGraphicsPath Render()
        {
            // Each outline a figure of its own (the boundary, then each hole), closed back to its first point.
            var g = new ComplexPath();
            foreach (var o in outlines.Where(o => o.Length > 0))
            {
                g.moveTo(o[0].x, o[0].y);
                foreach (var p in o.Skip(1).Append(o[0]))
                    g.lineTo(p.x, p.y);
            }
            g.FillMode = FillMode.Alternate;
            return g;
        }
    }
}

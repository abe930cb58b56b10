using System.Linq;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam
{
    // A polyline (closed: a polygon) the beam view draws with the graphics' current pen or fills.
    internal class Path
    {
        public Vector[] points = new Vector[0];
        public bool closed;

        public Path() { }

        public Path(point a, point b)
        {
            points = new[] { new Vector(a.X, a.Y), new Vector(b.X, b.Y) };
        }

        public Vector end => points[points.Length - 1];

        public GraphicsPath toGraphicsPath()
        {
            var path = new GraphicsPath();
            path.AddLines(points.Select(p => new point(p.x, p.y)).ToArray());
            if (closed)
                path.CloseFigure();
            return path;
        }
    }
}

using jalrofen.vectors;

namespace ixsavo.view.beam
{
    // A line segment between two 3-D points (z is ignored when drawn).
    internal class PLine
    {
        public readonly double x1, y1, z1, x2, y2, z2;

        public PLine(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            this.x1 = x1; this.y1 = y1; this.z1 = z1;
            this.x2 = x2; this.y2 = y2; this.z2 = z2;
        }

        public static PLine make(Vector a, Vector b) => new PLine(a.x, a.y, 0, b.x, b.y, 0);
    }
}

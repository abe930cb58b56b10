using jalrofen.vectors;

namespace beamer.common.render
{
    /// <summary>
    /// Stretches points about an origin along a direction by a factor (1 leaves them in place): how a load
    /// icon grows while it is dragged.
    /// </summary>
    internal class StretchMath
    {
        public readonly Vector origin;
        readonly Vector direction;
        readonly double factor;

        public StretchMath(Vector origin, Vector direction, double factor)
        {
            this.origin = origin.Dimension == 0 ? Vector.Zero : origin;
            this.direction = direction.Magnitude == 0 ? direction : direction.Unit;
            this.factor = factor;
        }

        public Vector apply(Vector p)
        {
            var d = p - origin;
            var along = d[0] * direction[0] + d[1] * direction[1];
            return p + direction * (along * (factor - 1));
        }
    }
}

/*
 * An immutable 2D point with exact equality and conversions both ways to Vector, which the drawing
 * helpers use to build path point lists.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.drawing {
    internal struct point {
        public readonly double X, Y;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public point Midpoint(point other) => new point((X + other.X) / 2, (Y + other.Y) / 2);

        public point(double X, double Y) {
            this.X = X;
            this.Y = Y;
        }

        public double x {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return X;
            }
        }

        public double y {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return Y;
            }
        }
    
        /// <summary>A vector read as the point it leads to from the origin.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator point(jalrofen.vectors.Vector v) {
            // Reads only v.x and v.y; any further entries of v are dropped.
            return new point(v.x, v.y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static point operator +(point p, jalrofen.vectors.Vector v) {
            // Offsets the point by v's x and y.
            return new point(p.X + v.x, p.Y + v.y);
        }

        /// <summary>The distance along x from a to b.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double distxBetween(point a, point b) {
            // Always non-negative, whichever point lies further left.
            return System.Math.Abs(b.X - a.X);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator jalrofen.vectors.Vector(point p) {
            // Builds a new two-entry Vector from X and Y.
            return new jalrofen.vectors.Vector(p.X, p.Y);
        }

        /// <summary>
        /// Compares coordinates exactly, with no tolerance, so results of arithmetic that differ
        /// only in the last bit are unequal.
        /// </summary>
        public static bool operator ==(point a, point b) {
            return a.X == b.X && a.Y == b.Y;
        }

        public static bool operator !=(point a, point b) {
            return !(a == b);
        }

        public override bool Equals(object obj) {
            return obj is point p && this == p;
        }

        public override int GetHashCode() {
            // Built from the same two coordinates that == compares.
            return System.HashCode.Combine(X, Y);
        }

        /// <summary>
        /// A struct of two readonly doubles is already copied by plain assignment; clone gives the
        /// same result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public point clone() {
            return new point(X, Y);
        }
    }
}

using System.Runtime.CompilerServices;

namespace jalrofen.drawing {
    internal struct point {
        public readonly double X, Y;

        [MethodImpl(MethodImplOptions.NoInlining)]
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
    }
}

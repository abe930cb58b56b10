using System.Runtime.CompilerServices;

namespace jalrofen.drawing {
    internal struct hsv_color {
        public readonly double h, s, v;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public hsv_color(double h, double s, double v) {
            this.h = h;
            this.s = s;
            this.v = v;
        }
    }
}

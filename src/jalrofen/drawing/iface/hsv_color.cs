/*
 * An immutable HSV colour whose implicit conversion to color is how the palettes turn hue,
 * saturation and value into red, green and blue with alpha 1.
 */
using System;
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

        /// <summary>
        /// h in degrees, s and v from 0 to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator color(hsv_color hsv) {
            // Brings any hue, negative ones included, into [0, 360), then into a sector number
            // from 0 up to below 6: -30 gives 330, then 5.5.
            var h = ((hsv.h % 360) + 360) % 360 / 60;
            var c = hsv.v * hsv.s;
            var x = c * (1 - Math.Abs(h % 2 - 1));
            var m = hsv.v - c;
            double r, g, b;
            // The sector decides which channel gets the chroma c, which gets x and which gets 0,
            // and m then lifts all three by the same amount. LandaraRed (7, .9, 1) gives c = .9, h
            // = .1167, x = .105 and m = .1, so r = 1, g = .205 and b = .1.
            if (h < 1) { r = c; g = x; b = 0; }
            else if (h < 2) { r = x; g = c; b = 0; }
            else if (h < 3) { r = 0; g = c; b = x; }
            else if (h < 4) { r = 0; g = x; b = c; }
            else if (h < 5) { r = x; g = 0; b = c; }
            else { r = c; g = 0; b = x; }
            return new color(r + m, g + m, b + m, 1.0);
        }
    }
}

/*
 * Named drawing colours, mostly HSV triples (hue in degrees, saturation and value from 0 to 1)
 * that hsv_color's implicit conversion turns into color. The static readonly fields are converted
 * once, when the class is first used. The three properties build a new color on every read.
 * LandaraGold and LandaraRedDark start from LandaraOrange and LandaraRed and change one channel of
 * each.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.drawing {
    internal static class LandaraPalette {
        public static readonly color LandaraBlue = new hsv_color(212, .8, .8);
        public static readonly color LandaraRed = new hsv_color(7, .9, 1);
        public static readonly color LandaraRedComplement = new hsv_color(187, .9, 1);
        public static readonly color LandaraBlack = new hsv_color(150, .4, .2);
        public static readonly color LandaraGray = new hsv_color(100, .05, .4);
        static readonly color ComplementaryOrange = new hsv_color(92, 1, 1);
        public static readonly color AdjacentGreen = new hsv_color(127, .8, .75);
        static readonly color AdjacentPurple = new hsv_color(297, .8, .75);
        public static readonly color TriadOrange = new hsv_color(50, .7, .8);
        static readonly color TriadYellow = new hsv_color(61, .7, .8);
        public static readonly color TetradMelon = new hsv_color(39, .5, .8);

        public static color LandaraOrange {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new hsv_color(81, .8, 1);
            }
        }
        public static color LandaraGold {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Takes the orange as a color through color.FromArgb with full alpha, adds 25/360
                // to its r channel and keeps the fractional part with % 1; g and b pass through
                // unchanged.
                var delta = (25f / 360);
                var cl = color.FromArgb(byte.MaxValue, LandaraOrange);
                var gold = (cl.r + delta) % 1;
                var xg = new color(gold, cl.g, cl.b, 1);
                return xg;
            }
        }
        public static color LandaraRedDark {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var xc = LandaraRed;
                // Keeps r and g of LandaraRed, sets the third channel to .8 and alpha to 1.
                var cl = color.FromArgb(byte.MaxValue, xc);
                var dark = .8;
                var xred = new color(cl.r, cl.g, dark, 1);
                return xred;
            }
        }
    }
}

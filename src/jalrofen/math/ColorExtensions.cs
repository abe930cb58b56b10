using System.Runtime.CompilerServices;
using jalrofen.drawing;

namespace jalrofen.math {
    internal static class ColorExtensions {
        /// <summary>
        /// An opaque color from red, green and blue from 0 to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static color fromRGB(double r, double g, double b) {
            // Alpha is always 1. r, g and b go to color as given.
            return new color(r, g, b, 1.0);
        }
    }
}

/*
 * Holds one red colour built from RGB fractions through ColorExtensions.fromRGB, with green and
 * blue at zero.
 */
using jalrofen.math;
using System.Runtime.CompilerServices;

namespace jalrofen.drawing
{
    internal class TalvavoPalette {
        public static readonly color TalvavoRed = ColorExtensions.fromRGB(.54902f, 0, 0);
    }
}

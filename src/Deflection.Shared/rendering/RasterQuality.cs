/*
 * Four quality levels with explicit integer values rising from unsafe_minimal at 4 to calculation
 * at 1024.
 */
using System.Runtime.CompilerServices;
using jalrofen.vectors;
using jalrofen.numerics;
using jalrofen.drawing;

namespace beamer.crosssection
{
    public enum RasterQuality
    {
        unsafe_minimal = 4,
        drawing = 32,
        fast_calculation = 64,
        calculation = 1024
    }
}

/*
 * A tolerance constant and a line struct holding two points plus id, path and previous integers.
 */
using System.Runtime.CompilerServices;
using jalrofen.vectors;
using jalrofen.numerics;
using jalrofen.drawing;

namespace beamer.crosssection
{
    static class PathMath
    {
        const double EPSILON = 1E-14;

  struct line
{
public int id, path, previous;
public point a, b;
}
    }
}

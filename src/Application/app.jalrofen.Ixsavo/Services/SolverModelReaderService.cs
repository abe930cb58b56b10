/*
 * Declares an empty static class with no members to call.
 */
using jalrofen.ixsavo;
using jalrofen.view;
using jalrofen.numerics;
using jalrofen.vectors;

namespace jalrofen.services
{
    internal static class SolverModelReaderService
    {
    }
}

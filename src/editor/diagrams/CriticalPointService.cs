/*
 * Declares an internal class with no members in the diagrams namespace.
 */
using jalrofen.numerics;

namespace ixsavo.view.design.diagrams
{
    internal class CriticalPointService
    {
    }
}

/*
 * Declares an internal static class with no members, so it offers nothing to call.
 */
using beamer.crosssection.info;

namespace beamer.db
{
    internal static class ShapeToDefaultMaterial
    {
    }
}

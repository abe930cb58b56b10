/*
 * Declares the static class GridInterpolation2d, which has no members.
 */
namespace ixsavo.material
{

    static class GridInterpolation2d
    {
    }
}

/*
 * Declares the static class ExtremeFiberStress, which has no members.
 */
namespace ixsavo.material {

    static class ExtremeFiberStress
    {
    }

}

/*
 * Declares the static class MaterialStrength, which has no members.
 */
namespace ixsavo.material {

    static class MaterialStrength
    {
    }
}

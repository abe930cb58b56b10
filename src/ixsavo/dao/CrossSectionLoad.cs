/*
 * Declares the static class CrossSectionLoad, which has no members.
 */
namespace ixsavo.dao {

    static class CrossSectionLoad {
    }
}

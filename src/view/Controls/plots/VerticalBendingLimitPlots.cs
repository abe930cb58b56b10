/*
 * Declares the static class VerticalBendingLimitPlots, which has no members.
 */
namespace ixsavo.limitplots {

    static class VerticalBendingLimitPlots {

    }

}

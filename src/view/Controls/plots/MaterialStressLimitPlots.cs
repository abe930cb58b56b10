/*
 * Declares the static class MaterialStressLimitPlots, which has no members.
 */
namespace ixsavo.limitplots {

    static class MaterialStressLimitPlots {
    }

}

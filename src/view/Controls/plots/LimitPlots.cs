/*
 * Holds one static read-only flag, enableLTB. Nothing here assigns it, so it keeps its default of
 * false.
 */
namespace ixsavo.limitplots {

    static class LimitPlots {

        public static readonly bool enableLTB;

    }
}

/*
 * Declares the static class LTBLimit, which has no members.
 */
namespace ixsavo.limitplots {

    static class LTBLimit {

    }

}

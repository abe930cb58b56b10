/*
 * Declares the static class DeflectionLimit, which has no members.
 */
namespace ixsavo.limitplots {

    static class DeflectionLimit {

    }

}

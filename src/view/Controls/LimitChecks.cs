/*
 * Declares the static class LimitChecks, which has no members.
 */
namespace ixsavo.limitchecks {

    static class LimitChecks {

    }

}

/*
 * Declares the static class BendingLimitChecks, which has no members.
 */
namespace ixsavo.limitchecks {

    static class BendingLimitChecks {

    }

}

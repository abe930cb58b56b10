/*
 * Declares the static class BeamAnalysisLoad, which has no members.
 */
namespace ixsavo.dao {

    static class BeamAnalysisLoad {
    }
}

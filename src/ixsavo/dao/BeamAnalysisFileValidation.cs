/*
 * Declares the static class BeamAnalysisFileValidation, which has no members.
 */
namespace ixsavo.dao {

    static class BeamAnalysisFileValidation {
    }

}

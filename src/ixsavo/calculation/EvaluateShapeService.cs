/*
 * Declares the static class EvaluateShapeService, which has no members.
 */
namespace ixsavo.calculation {

   static class EvaluateShapeService {
    }
}

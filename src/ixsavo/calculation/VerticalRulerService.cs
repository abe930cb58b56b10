/*
 * Declares the static class VerticalRulerService, which has no members.
 */
namespace ixsavo.calculation {

   static class VerticalRulerService {
    }
}

/*
 * Declares the class EquationViewService, which has no members.
 */
namespace ixsavo.equations {
    class EquationViewService
    {
    }
}

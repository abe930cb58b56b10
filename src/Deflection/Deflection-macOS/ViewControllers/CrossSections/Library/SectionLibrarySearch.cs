/*
 * Declares an empty static search class in the library namespace.
 */
namespace ixsavo.view.crosssections.library
{
    static class SectionLibrarySearch
    {
    }
}

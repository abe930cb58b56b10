/*
 * Names a design by a pair of strings, with revision and designation ids.
 */
namespace ixsavo.view.materiallibrary
{
    public struct cross_sections_library_context
    {
        public (string, string) designId { get; set; }
        public string revisionId { get; set; }
        public string designationId { get; set; }
    }
}

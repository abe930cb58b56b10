/*
 * Bundles design, revision and designation ids for the cross-sections library as setter-only
 * properties; each struct copy carries its own ids, null by default.
 */
using jalrofen.app;

namespace ixsavo.view.materiallibrary
{
    public struct cross_sections_library_context
    {
        public string designId
        {
            set { _designId = value; }
        }
        public string revisionId
        {
            set { _revisionId = value; }
        }
        public string designationId
        {
            set { _designationId = value; }
        }
        private string _designId;
        private string _revisionId;
        private string _designationId;
    }
}

/*
 * Pairs a design id and a material id in a struct with setter-only properties; both are null until
 * set.
 */
using jalrofen.app;

namespace ixsavo.view.materiallibrary
{
    internal struct material_activity_context
    {
        public string designId
        {
            set { _designId = value; }
        }
        public string materialId
        {
            set { _materialId = value; }
        }
        private string _designId;
        private string _materialId;
    }
}

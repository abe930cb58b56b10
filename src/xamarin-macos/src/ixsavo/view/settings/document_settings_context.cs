/*
 * Holds one nullable design id for document settings, assignable but never read here.
 */
using jalrofen.app;

namespace ixsavo.view.settings
{
    internal struct document_settings_context
    {
        public string editDesignId
        {
            set { _editDesignId = value; }
        }
        private string? _editDesignId;
    }
}

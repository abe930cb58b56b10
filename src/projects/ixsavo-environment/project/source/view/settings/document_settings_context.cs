/*
 * The pair of strings naming the design whose settings are edited.
 */
using ixsavo.model.design;

namespace ixsavo.view.settings
{
    internal struct document_settings_context
    {
        public (string, string) editDesignId { get; set; }
    }
}

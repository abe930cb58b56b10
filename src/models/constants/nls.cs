/*
 * Defines the call-to-action key for searching cross-sections by name.
 */
using jalrofen.app;
using jalrofen.ui;
using jalrofen.ui.navigation;
using jalrofen.ui.operations;
using jalrofen.util;

namespace jalrofen.apps.nls
{
    enum NLCrossSectionsCtas
    {
        search_by_section_name_cta
    }
}

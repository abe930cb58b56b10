using jalrofen.app;
using beamer;
using beamer.view;
using jalrofen.app.units;
using jalrofen.available;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.drawing.plot;
using jalrofen.view;
using sectionproperties.utils;
using scia.section.properties;
using beamer.crosssection.info;

namespace ixsavo.view.crosssections.library
{
    class CrossSectionsLibraryModelContext
    {
        library_search_filter _filter;

        string persistenceKey =>
            $"section_library_model_{FileStreamUtils.ApplicationName}_{FileStreamUtils.ApplicationVersion}";

        beamer.crosssection.info.ShapeInfo _selectedShapeInfo;

        public library_search_filter filter { set { } }
        public beamer.crosssection.info.ShapeInfo selectedShapeInfo { set { } }

        public void loadFromStore()
        {
        }

        public void persist()
        {
        }
    }
}

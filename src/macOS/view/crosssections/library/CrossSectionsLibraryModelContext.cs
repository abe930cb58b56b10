/*
 * Keeps the library's search filter and selected section, and saves or restores them as one
 * compact JSON object in the platform's string store. The selection is stored as its
 * designationId. On load, that id is resolved back to a section by searching the section database.
 */
using System.Linq;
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

        /// <summary>
        /// Including the application name and version means each version reads and writes its own
        /// saved state.
        /// </summary>
        string persistenceKey =>
            $"section_library_model_{FileStreamUtils.ApplicationName}_{FileStreamUtils.ApplicationVersion}";

        beamer.crosssection.info.ShapeInfo _selectedShapeInfo;

        public library_search_filter filter { get { return _filter; } set { _filter = value; } }
        public beamer.crosssection.info.ShapeInfo selectedShapeInfo { get { return _selectedShapeInfo; } set { _selectedShapeInfo = value; } }

        /// <summary>Reads the last search, sort, display column and selected section back from the settings store.</summary>
        public void loadFromStore()
        {
            string stored = Platform.Current?.IS?.LoadString(persistenceKey);
            // With no platform, no store or nothing stored, load returns and the current filter
            // and selection stay as they were.
            if (string.IsNullOrEmpty(stored))
                return;
            var saved = Newtonsoft.Json.Linq.JObject.Parse(stored);
            // Absent keys become null strings, and "increasing" defaults to true when it is
            // missing or null.
            _filter = new library_search_filter
            {
                query = (string)saved["query"],
                increasing = (bool?)saved["increasing"] ?? true,
                sortColumn = (string)saved["sortColumn"],
                displayColumn = (string)saved["displayColumn"],
                selectedShapeId = (string)saved["selectedShapeId"],
            };
            // Null when no section matches the stored id or the database service is not available.
            _selectedShapeInfo = beamer.db.SectionSearchService.instance?.dataServices?.SectionInfoDatabaseService?.all
                .FirstOrDefault(s => s.designationId == _filter.selectedShapeId);
        }

        /// <summary>Writes the search, sort, display column and selected section to the settings store.</summary>
        public void persist()
        {
            // _filter must already be set, by loadFromStore or the filter setter. A null selection
            // stores a null id.
            _filter.selectedShapeId = _selectedShapeInfo?.designationId;
            var saved = new Newtonsoft.Json.Linq.JObject
            {
                ["query"] = _filter.query,
                ["increasing"] = _filter.increasing,
                ["sortColumn"] = _filter.sortColumn,
                ["displayColumn"] = _filter.displayColumn,
                ["selectedShapeId"] = _filter.selectedShapeId,
            };
            Platform.Current?.IS?.StoreString(persistenceKey, saved.ToString(Newtonsoft.Json.Formatting.None));
        }
    }
}

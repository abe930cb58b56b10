using System.Linq;
using beamer.crosssection.info;
using beamer.db;
using beamer.model.db;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.system;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    /// <summary>The categories the library's tabs show: W shapes, standard (C) channels, every channel.</summary>
    static class TBytes
    {
        public static class shape_type
        {
            public const string iw = "W";
            public const string standard_channel = "C";
            public const string c = SectionTypes.c_channel;
        }
    }

    static partial class Deflection
    {
        public static partial class Scheme
        {
            /// <summary>The library's theme (the screens' current one) and its background.</summary>
            public static theme Normal => LensThemeManager.currentTheme;
            public static color getBackground() => Normal.bg;
        }
    }

    /// <summary>The cross-section library: search bar, a tab per category, sort buttons (A–Z, height, width, direction), the list of sections and the database settings.</summary>
    partial class LibraryView
    {
        readonly subscription_list subscriptions = new subscription_list();
        string category;

        public LibraryView()
        {
            searchThrottle = new QueuingCallbackThrottle(250);
            category = tabCategories[0];
            lastFilterApplied = new library_search_filter { increasing = true };
        }

        library_search_filter filter => libraryModelContext?.filter ?? lastFilterApplied;

        public override void create()
        {
            searchBar = new PortableSearchBar { Tag = "searchBar" };
            indexView = new IndexTabContainer();
            beamer.view.services.CrossSectionApi.loadSync();
            foreach (var tabCategory in tabCategories)
                indexView.addTabView(new CrossSectionTabIcon { OverlayText = tabCategory, model = SectionSearchService.instance.search("", tabCategory).FirstOrDefault()?.Binding });
            abcButton = new LabelButtonUIViewEx { Text = "A–Z" };
            heightButton = new LabelButtonUIViewEx { Text = "Height" };
            widthButton = new LabelButtonUIViewEx { Text = "Width" };
            sortDirectionButton = new LabelButtonUIViewEx();
            listView = new GeometryListView { modelContext = libraryModelContext };
            databaseSettingsView = new DatabaseSettingsView { onDatabaseModified = reloadDatabases };
            addSubviews(searchBar, indexView, abcButton, heightButton, widthButton, sortDirectionButton, listView, databaseSettingsView);
            base.create();
            reload();
        }

        public override void wireEvents()
        {
            if (searchBar == null) return;
            searchBar.searchTextChanged = text => searchThrottle.queueEvent(() => AssertForceMainQueue.perform(() => applyFilter(query: text)));
            indexView.TabSelected = index => showCategory(tabCategories[index]);
            abcButton.onClick = _ => applyFilter(sortColumn: "");
            heightButton.onClick = _ => applyFilter(sortColumn: heightSortKey);
            widthButton.onClick = _ => applyFilter(sortColumn: widthSortKey);
            sortDirectionButton.onClick = _ => applyFilter(increasing: !filter.increasing);
            listView.onRowClicked = (cell, row) => publishEntrySelectedEvent(row);
        }

        public override void LayoutSubviews()
        {
            var w = frame.width;
            var h = frame.height;
            const double rowHeight = 32;
            searchBar.frame = new rectangle(0, 0, w, rowHeight);
            indexView.frame = new rectangle(0, rowHeight, w, indexView.tabWidth);
            indexView.onLayoutSubviews(); // its native view (a scroll view) does not lay it out
            var y = rowHeight + indexView.tabWidth;
            var buttonWidth = (w - buttonPadding * 3) / 4;
            var x = 0.0;
            foreach (var button in new[] { abcButton, heightButton, widthButton, sortDirectionButton })
            {
                button.frame = new rectangle(x, y, buttonWidth, rowHeight);
                x += buttonWidth + buttonPadding;
            }
            y += rowHeight + buttonPadding;
            var listHeight = (h - y) * splitSize;
            listView.frame = new rectangle(0, y, w, listHeight);
            databaseSettingsView.frame = new rectangle(0, y + listHeight, w, h - y - listHeight);
            base.LayoutSubviews();
        }

        /// <summary>Shows the sections of a category (a tab).</summary>
        public void showCategory(string tabCategory)
        {
            category = tabCategory;
            var index = System.Array.IndexOf(tabCategories, tabCategory);
            if (index >= 0) indexView?.setSelectedTab(index);
            indexView?.onLayoutSubviews();
            reload();
        }

        /// <summary>Marks the section as the one picked in the list.</summary>
        public void showSelection(ShapeInfo shape)
        {
            if (libraryModelContext != null) libraryModelContext.selectedShapeInfo = shape;
            reload();
        }

        /// <summary>The databases the search uses changed: their tables are loaded again and searched.</summary>
        void reloadDatabases()
        {
            SectionSearchService.instance = null;
            reload();
        }

        /// <summary>Searches the section database again with the filter as it is.</summary>
        public void reload() => applyFilter();

        /// <summary>Changes the filter (query, sort column, direction), keeps it and lists what it finds in the tab's category.</summary>
        void applyFilter(string query = null, string sortColumn = null, bool? increasing = null)
        {
            var f = filter;
            if (query != null) f.query = query;
            if (sortColumn != null) f.sortColumn = sortColumn.Length == 0 ? null : sortColumn;
            if (increasing != null) f.increasing = increasing.Value;
            lastFilterApplied = f;
            if (libraryModelContext != null)
            {
                libraryModelContext.filter = f;
                libraryModelContext.persist();
            }
            if (sortDirectionButton != null) sortDirectionButton.Text = f.increasing ? "↑" : "↓";
            beamer.view.services.CrossSectionApi.loadSync();
            // The sort keys name AISC's columns (AISC.d); the tables name them us_d.
            var column = f.sortColumn?.Replace("AISC.", "us_");
            var found = SectionSearchService.instance.search(f.query ?? "", category, column, f.increasing);
            listView?.setNewSource(found);
        }
    }
}

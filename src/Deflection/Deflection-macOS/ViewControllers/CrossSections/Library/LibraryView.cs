using System;
using beamer;
using beamer.crosssection.info;
using beamer.db;
using beamer.model.crosssection;
using beamer.model.db;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.redux;
using jalrofen.system;
using jalrofen.view;
using jalrofen.view.misc;
using jalrofen.view.modals;
using jalrofen.view.popovermenus;
using mac.views.misc;
using ixsavo.view.components;
using ixsavo.view.crosssections.fullview;
using System.Linq;
using jalrofen.drawing;

namespace ixsavo.view.crosssections.library
{
    partial class LibraryView : APortableView
    {
        private readonly string[] tabCategories = new string[] { TBytes.shape_type.iw, TBytes.shape_type.standard_channel, TBytes.shape_type.c, };


        private double buttonPadding
        {
            get { return 5; }
        }

        public theme theme
        {
            set { }
        }

        public bool showingSummaryView = true;
        public bool renderingAsSplitView = false;

        private readonly string heightSortKey = "AISC.d";
        private readonly string widthSortKey = "AISC.bf";

        protected double splitSize
        {
            get { return 0.866; }
        }

        private theme themeOverride = Deflection.Scheme.Normal;
        jalrofen.drawing.color backgroundColor = Deflection.Scheme.getBackground();

        CrossSectionsLibraryModelContext libraryModelContext = null;
        public CrossSectionsLibraryModelContext modelContext {
            set { libraryModelContext = value; }
        }

        LabelButtonUIViewEx sortDirectionButton;

        LabelButtonUIViewEx abcButton;
        LabelButtonUIViewEx heightButton;
        LabelButtonUIViewEx widthButton;
        LabelButtonUIViewEx displayColumnButton;
        LabelButtonUIViewEx displayColumnOptionsButton;

        IndexTabContainer indexView;
        public GeometryListView listView;
        public PortableSearchBar searchBar;

        public DatabaseSettingsView databaseSettingsView;

        public Action<LibraryView, ShapeInfo> ItemSelected;
        private Action<IPortableView> userInteracted;
        public Action<IPortableView> UserInteracted
        {
            set { userInteracted = value; }
        }

        readonly QueuingCallbackThrottle searchThrottle;
        library_search_filter lastFilterApplied;

        void publishEntrySelectedEvent(ShapeInfo row)
        {
            ItemSelected(this, row);
        }

        public override void unwireEvents()
        {
            foreach (var s in subscriptions)
            {
                s.unsubscribe();
            }
        }

        public void updateListViewRows()
        {
            listView.trail.memory.setNeedsLayout();
            listView.indexAndJump.setNeedsLayout();
        }

        private void handleColumnOptionSelected(string key)
        {
        }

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

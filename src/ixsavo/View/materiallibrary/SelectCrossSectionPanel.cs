using System;
using System.Collections.Generic;
using System.Linq;
using beamer.crosssection.info;
using beamer.db;
using beamer.model.db;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.system;
using jalrofen.view;
using ixsavo.view.crosssections.library;
using ixsavo.view.summary;

namespace ixsavo.view.geometrylibrary
{
    /// <summary>
    /// The section picker: a cell per category of the section database, a search bar, the list of the category's sections
    /// that match the search and the summary of the section picked. Picking a section in the list tells didSelectShape
    /// (onCrossSectionSelect).
    /// </summary>
    class SelectCrossSectionPanel : PortableGroupView
    {
        const double categoryWidth = 160, rowHeight = 44, searchHeight = 32;

        ShapeSummaryView summary;
        /// <summary>The summary of the section picked: set, it is put in the panel (and made).</summary>
        public ShapeSummaryView shapeSummaryView
        {
            get => summary;
            set { summary = value; nativeInit(() => { }); addSubviews(value); }
        }
        public ViewState state;
        public ShapeInfo selection { get; private set; }
        int rotation;

        PortableSearchBar searchBar;
        GeometryListView listView;
        CrossSectionsLibraryModelContext library;
        readonly QueuingCallbackThrottle searchThrottle = new QueuingCallbackThrottle(250);
        readonly List<(string category, PortableCellView cell)> categoryCells = new List<(string, PortableCellView)>();
        string category = SectionTypes.i_beam;
        bool hasUnsavedChanges, shouldAddNewShape;

        /// <summary>Told the section picked and its rotation.</summary>
        public event Action<ShapeInfo, int> didSelectShape;
        public event Action<ShapeInfo, int> onCrossSectionSelect { add => didSelectShape += value; remove => didSelectShape -= value; }

        /// <summary>Fills a category's cell (its sections, description).</summary>
        public Action<PortableCellView, string> cell_onUpdate;

        public override void create()
        {
            nativeInit(() => { });
            library = new CrossSectionsLibraryModelContext { filter = new library_search_filter { increasing = true } };
            library.loadFromStore();
            searchBar = new PortableSearchBar { Tag = "searchBar" };
            listView = new GeometryListView { modelContext = library };
            if (summary == null) shapeSummaryView = new DeflectionShapeSummaryView();
            addSubviews(searchBar, listView);
            searchBar.text = library.filter.query ?? "";
            foreach (var sectionType in SectionTypes.values)
            {
                var cell = new PortableCellView();
                categoryCells.Add((sectionType, cell));
                addSubviews(cell);
            }
            base.create();
            reloadList();
        }

        public override void wireEvents()
        {
            // Wired before it was made (its activity wires it once it has set the summary): made now, which wires it.
            if (listView == null) { create(); return; }
            searchBar.searchTextChanged = text => searchThrottle.queueEvent(() => AssertForceMainQueue.perform(() => search(text)));
            listView.onRowClicked = (cell, shape) => select(shape, shape.ToFlippedI());
            foreach (var (sectionType, cell) in categoryCells)
                cell.onClick = () => { category = sectionType; reloadList(); };
        }

        public override void unwireEvents()
        {
            if (listView == null) return;
            searchBar.searchTextChanged = null;
            listView.onRowClicked = null;
            foreach (var (_, cell) in categoryCells)
                cell.onClick = null;
        }

        public override void LayoutSubviews()
        {
            var w = frame.width;
            var h = frame.height;
            var y = 0.0;
            foreach (var (sectionType, cell) in categoryCells)
            {
                cell.frame = new rectangle(0, y, categoryWidth, rowHeight);
                cell_onUpdate?.Invoke(cell, sectionType);
                y += rowHeight;
            }
            var listWidth = (w - categoryWidth) / 2;
            searchBar.frame = new rectangle(categoryWidth, 0, listWidth, searchHeight);
            listView.frame = new rectangle(categoryWidth, searchHeight, listWidth, h - searchHeight);
            shapeSummaryView.frame = new rectangle(categoryWidth + listWidth, 0, w - categoryWidth - listWidth, h);
            base.LayoutSubviews();
        }

        void select(ShapeInfo shape, int degrees)
        {
            hasUnsavedChanges = true;
            didSelectShape?.Invoke(shape, degrees);
        }

        /// <summary>Keeps the search and lists the category's sections that match it.</summary>
        void search(string query)
        {
            var filter = library.filter;
            filter.query = query;
            library.filter = filter;
            library.persist();
            reloadList();
        }

        /// <summary>Takes the section (and its rotation) as the one picked and marks it in the list.</summary>
        public void sendPropsAndRefreshView(ShapeInfo item, int? degrees)
        {
            selection = item;
            rotation = degrees ?? 0;
            if (library != null)
            {
                library.selectedShapeInfo = item;
                library.persist();
            }
        }

        /// <summary>Shows the section picked in the summary.</summary>
        public void receivePropsView(ShapeInfo item, int? degrees, ShapeSummaryView summary) => summary?.receiveProps(item, degrees);

        /// <summary>Shows the picked section again (the design changed).</summary>
        public void receiveProps()
        {
            sendPropsAndRefreshView(selection, rotation);
            receivePropsView(selection, rotation, shapeSummaryView);
        }

        /// <summary>Searches the section database again (its tables changed) and lists what it finds.</summary>
        public void _callback_reloadList() => reloadList();

        void reloadList()
        {
            if (listView == null) return;
            beamer.view.services.CrossSectionApi.loadSync();
            var filter = library.filter;
            listView.setNewSource(SectionSearchService.instance.search(filter.query ?? "", category, filter.sortColumn, filter.increasing));
        }

        public void setHasUnsavedChanges(bool value) => hasUnsavedChanges = value;

        public void setShouldAddNewShape(bool value) => shouldAddNewShape = value;
    }
}

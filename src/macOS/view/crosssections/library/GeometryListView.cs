/*
 * Lists library sections grouped by section type, one LibraryGeometryCell per row. It keeps the
 * selection in step with the shared CrossSectionsLibraryModelContext and persists it on each
 * change. Three nested helpers sit on the base list: list_source reloads rows and clears the cell
 * cache, list_scroll handles the scroll offset and selection marks, and list_model holds the
 * selected sections. Each time a cell is filled, UpdateCell records it in cells and calls
 * onMouseClickCell. wireEvents points that at layoutCell, which attaches the click handler and
 * sets the texts. modelContext, units and notation need to be set before rows are filled.
 */
using System;
using System.Linq;
using beamer;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.core.utils;
using jalrofen.drawing;
using jalrofen.library;
using jalrofen.view;
using scia.section.properties;
using ixsavo.view.components;
using beamer.crosssection;
using beamer.crosssection.info;
using System.Collections.Generic;
using System.Globalization;

namespace ixsavo.view.crosssections.library
{
    class GeometryListView : PortableListView<string, ShapeInfo>
    {
        number_display_formatting _notation;
        LightweightUserUnitsFacade _units;
        private CrossSectionsLibraryModelContext _modelContext;
        private string _clickedRowKey;
        theme _theme;
        color _headerBackgroundColor;

        public number_display_formatting notation { set { _notation = value; } }

        public LightweightUserUnitsFacade units { set { _units = value; } }

        public CrossSectionsLibraryModelContext modelContext { set { _modelContext = value; } }

        public string sectionTypeCategory { set { } }

        public Func<ShapeInfo, (double?, double?, double?)>
            evaluateShape
        {
            set { }
        }

        theme theme
        {
            set { _theme = value; }
        }

        public color headerBackgroundColor { set { _headerBackgroundColor = value; } }

        public override void wireEvents()
        {
            base.wireEvents();

            // The context is updated only when the first selected section has a filled cell.
            scrollView.onSelectionChanged += (title) =>
            {
                var row = cellForModel((ShapeInfo)model.selectedModels.FirstOrDefault());

                if (row != null)
                {
                    _modelContext.selectedShapeInfo = (ShapeInfo)row.model;
                    _modelContext.persist();
                }
            };

            // From here on, every filled cell goes through layoutCell via UpdateCell.
            scrollView.onMouseClickCell += layoutCell;
        }

        public override void unwireEvents()
        {
            base.unwireEvents();

            // Later fills stop calling layoutCell, but handlers already attached to cells remain.
            scrollView.onMouseClickCell = null;
        }

        public void setNewSource(ShapeInfo[] searchResults)
        {
            // The last clicked row is found in the new results by name. If it is absent or nothing
            // was clicked, clickedElement is null.
            var clickedRowKey = _clickedRowKey;
            var clickedElement = searchResults.FirstOrDefault(el => el.name.Equals(clickedRowKey));
            // The offset is read before the reload and written back after layout, so the list
            // stays where the user left it.
            var scrollPosSaved = scrollView.getScrollY();

            dataSource.reloadSource(searchResults);
            scrollView.LayoutSubviews();
            scrollView.setScrollY(scrollPosSaved);
            scrollView.reloadRowWithModel(clickedElement);

            // Single mode is set before selecting. A null clickedElement therefore clears the
            // selection and skips the callback, since cellForModel(null) returns null.
            scrollView.selectionModeIsSingleSelection = true;
            scrollView.selectRowAt(clickedElement, (selectedCell, selectedSource) =>
            {
                selectedCell.setButtonViewStatesBySelection(_theme, Colors.white);
            });
        }

        void layoutCell(PortableCellView cell, ShapeInfo rowData)
        {
            var geometryCell = (LibraryGeometryCell)cell;

            // The click marks the cell and selects the row through setSelection, whose listener
            // from wireEvents may persist too. It then stores the section in the context and
            // remembers its name for setNewSource.
            cell.onClick += () =>
            {
                geometryCell.isselected = true;
                scrollView.setSelection(rowData);
                scrollView.reloadRowWithModel(rowData);
                scrollView.selectionModeIsSingleSelection = true;
                _modelContext.selectedShapeInfo = (ShapeInfo)cell.model;
                _modelContext.persist();
                _clickedRowKey = rowData.name;
            };

            cell.setCell(rowData);

            geometryCell.updateThumbnailColors(_theme);
            // Starts in the disabled colour; both branches below switch it to the primary colour.
            geometryCell.name.TextColor = _theme.disabled;

            // Sets.switchOn picks one of two layouts for rowData.key. The first shows the key as
            // it is and clears shape_name. The second shows the key formatted as a number with
            // _notation, beside the section's name.
            Sets.switchOn(rowData.key,
                (key) =>
                {
                    geometryCell.name.TextColor = _theme.primary;
                    geometryCell.strName.Text = key;
                    geometryCell.key_.Text = key;
                    geometryCell.shape_name.Text = "";
                },
                (key) =>
                {
                    geometryCell.name.TextColor = _theme.primary;
                    geometryCell.strName.Text = $"{_notation.format_number_tr(rowData.key.ToDouble())}";
                    geometryCell.key_.Text = $"{rowData.key}";
                    geometryCell.shape_name.Text = rowData.name;
                });
        }

        readonly list_scroll scrollView;
        readonly list_source dataSource;
        new readonly list_model model = new list_model();
        /// <summary>
        /// Maps each section to the cell last filled with it. It is cleared on every reload, so
        /// lookups only find cells filled since then.
        /// </summary>
        readonly Dictionary<ShapeInfo, PortableCellView> cells = new Dictionary<ShapeInfo, PortableCellView>();

        public GeometryListView()
        {
            scrollView = new list_scroll(this);
            dataSource = new list_source(this);
            theme = LensThemeManager.currentTheme; // the colours its cells take
            // Every cell is a LibraryGeometryCell, which the casts in layoutCell and UpdateCell
            // rely on.
            CreateCell = (list, row) => new LibraryGeometryCell();
            UpdateCell = (cell, row, index) =>
            {
                var geometryCell = (LibraryGeometryCell)cell;
                geometryCell.receiveProps(row, index, null, _units, _notation);
                cells[row] = geometryCell;
                // Returns true after filling; the invoke is skipped while onMouseClickCell is
                // null.
                scrollView.onMouseClickCell?.Invoke(geometryCell, row);
                return true;
            };
        }

        /// <summary>The cell showing the section, or null.</summary>
        PortableCellView cellForModel(ShapeInfo row) => row != null && cells.TryGetValue(row, out var cell) ? cell : null;

        /// <summary>The rows the list keeps and its index: both laid out by the list.</summary>
        public GeometryListView trail => this;
        public GeometryListView memory => this;
        public GeometryListView indexAndJump => this;
        public void setNeedsLayout() => relayout();

        /// <summary>The sections selected.</summary>
        class list_model { public List<ShapeInfo> selectedModels = new List<ShapeInfo>(); }

        /// <summary>The list's rows: a section per row, under its section type.</summary>
        class list_source
        {
            readonly GeometryListView list;
            public list_source(GeometryListView list) => this.list = list;
            public void reloadSource(ShapeInfo[] rows)
            {
                list.cells.Clear();
                // Each row becomes a (section type, name, section) triple for the base list.
                list.setSource(rows.Select(r => (r.sectionType, r.name, r)).ToArray());
            }
        }

        /// <summary>The list's scrolling and selection.</summary>
        class list_scroll
        {
            readonly GeometryListView list;
            public list_scroll(GeometryListView list) => this.list = list;

            public event Action<string> onSelectionChanged;
            /// <summary>Told each cell as it is filled with its row.</summary>
            public Action<PortableCellView, ShapeInfo> onMouseClickCell;
            public bool selectionModeIsSingleSelection { get; set; }

            public double getScrollY() => list.ContentScrollPosition;
            public void setScrollY(double y) => list.SetContentScrollPosition(y);
            public void LayoutSubviews() => list.LayoutSubviews();
            public void reloadRowWithModel(ShapeInfo row) => list.cellForModel(row)?.invalidate();

            public void setSelection(ShapeInfo row)
            {
                // In single mode the earlier selection is dropped first. A row already selected is
                // not added twice, and a null row only clears.
                if (selectionModeIsSingleSelection) list.model.selectedModels.Clear();
                if (row != null && !list.model.selectedModels.Contains(row)) list.model.selectedModels.Add(row);
                // Every cached cell's mark is refreshed to match the selected list, then listeners
                // get the row's name or null.
                foreach (var pair in list.cells) ((PortableCellView)pair.Value).isselected = list.model.selectedModels.Contains(pair.Key);
                onSelectionChanged?.Invoke(row?.name);
            }

            /// <summary>Selects the row and gives its cell (when shown) and the rows selected to <paramref name="selected"/>.</summary>
            public void selectRowAt(ShapeInfo row, Action<PortableCellView, ShapeInfo[]> selected)
            {
                setSelection(row);
                var cell = list.cellForModel(row);
                // The callback runs only when the row has a filled cell.
                if (cell != null) selected(cell, list.model.selectedModels.ToArray());
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using beamer.crosssection.info;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;

namespace jalrofen.core.config
{
    partial struct theme
    {
        public color disabled => grayedOut.foreground;
        public color primary => accentColor;
        public color listItemBorder => list_separator;
        public color navBarBackground => uiBackgroundColor;
    }
}

namespace ixsavo.view.crosssections.library
{
    static class Colors
    {
        public static readonly color white = colors.White, black = colors.Black, transparent = colors.Transparent;
    }

    /// <summary>Picks what to do with a key: one thing for a text, another for a number.</summary>
    static class Sets
    {
        public static void switchOn(string key, Action<string> whenText, Action<string> whenNumber)
        {
            if (double.TryParse(key, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) whenNumber(key);
            else whenText(key);
        }
    }

    static class GeometryListShorthands
    {
        public static double ToDouble(this string text) => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    partial class GeometryListView
    {
        readonly list_scroll scrollView;
        readonly list_source dataSource;
        new readonly list_model model = new list_model();
        readonly Dictionary<ShapeInfo, PortableCellView> cells = new Dictionary<ShapeInfo, PortableCellView>();

        public GeometryListView()
        {
            scrollView = new list_scroll(this);
            dataSource = new list_source(this);
            CreateCell = (list, row) => new LibraryGeometryCell();
            UpdateCell = (cell, row, index) =>
            {
                var geometryCell = (LibraryGeometryCell)cell;
                geometryCell.receiveProps(row, index, null, _units, _notation);
                cells[row] = geometryCell;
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
                if (selectionModeIsSingleSelection) list.model.selectedModels.Clear();
                if (row != null && !list.model.selectedModels.Contains(row)) list.model.selectedModels.Add(row);
                foreach (var pair in list.cells) ((PortableCellView)pair.Value).isselected = list.model.selectedModels.Contains(pair.Key);
                onSelectionChanged?.Invoke(row?.name);
            }

            /// <summary>Selects the row and gives its cell (when shown) and the rows selected to <paramref name="selected"/>.</summary>
            public void selectRowAt(ShapeInfo row, Action<PortableCellView, ShapeInfo[]> selected)
            {
                setSelection(row);
                var cell = list.cellForModel(row);
                if (cell != null) selected(cell, list.model.selectedModels.ToArray());
            }
        }
    }
}

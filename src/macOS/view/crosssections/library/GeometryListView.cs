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

namespace ixsavo.view.crosssections.library
{
    partial class GeometryListView : PortableListView<string, ShapeInfo>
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

            scrollView.onSelectionChanged += (title) =>
            {
                var row = cellForModel((ShapeInfo)model.selectedModels.FirstOrDefault());

                if (row != null)
                {
                    _modelContext.selectedShapeInfo = (ShapeInfo)row.model;
                    _modelContext.persist();
                }
            };

            scrollView.onMouseClickCell += layoutCell;
        }

        public override void unwireEvents()
        {
            base.unwireEvents();

            scrollView.onMouseClickCell = null;
        }

        public void setNewSource(ShapeInfo[] searchResults)
        {
            var clickedRowKey = _clickedRowKey;
            var clickedElement = searchResults.FirstOrDefault(el => el.name.Equals(clickedRowKey));
            var scrollPosSaved = scrollView.getScrollY();

            dataSource.reloadSource(searchResults);
            scrollView.LayoutSubviews();
            scrollView.setScrollY(scrollPosSaved);
            scrollView.reloadRowWithModel(clickedElement);

            scrollView.selectionModeIsSingleSelection = true;
            scrollView.selectRowAt(clickedElement, (selectedCell, selectedSource) =>
            {
                selectedCell.setButtonViewStatesBySelection(_theme, Colors.white);
            });
        }

        void layoutCell(PortableCellView cell, ShapeInfo rowData)
        {
            var leagueCell = (LibraryGeometryCell)cell;

            cell.onClick += () =>
            {
                leagueCell.isselected = true;
                scrollView.setSelection(rowData);
                scrollView.reloadRowWithModel(rowData);
                scrollView.selectionModeIsSingleSelection = true;
                _modelContext.selectedShapeInfo = (ShapeInfo)cell.model;
                _modelContext.persist();
                _clickedRowKey = rowData.name;
            };

            cell.setCell(rowData);

            leagueCell.updateThumbnailColors(_theme);
            leagueCell.name.TextColor = _theme.disabled;

            Sets.switchOn(rowData.key,
                (key) =>
                {
                    leagueCell.name.TextColor = _theme.primary;
                    leagueCell.strName.Text = key;
                    leagueCell.key_.Text = key;
                    leagueCell.shape_name.Text = "";
                },
                (key) =>
                {
                    leagueCell.name.TextColor = _theme.primary;
                    leagueCell.strName.Text = $"{_notation.format(rowData.key.ToDouble())}";
                    leagueCell.key_.Text = $"{rowData.key}";
                    leagueCell.shape_name.Text = rowData.name;
                });
        }
    }
}

using System;
using System.Linq;

using jalrofen.view;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.core;
using jalrofen.numerics;
using ixsavo.model.design;

using ixsavo.persistence;
using ixsavo.view.beam;
using Ixsavo.View.Common;
using jalrofen.app.environment;
using ixsavo.view.analytics;

namespace ixsavo.view.home
{
    /// <summary>
    /// The home screen's list of saved designs, one card per design id.
    /// </summary>
    internal class CardListView : PortableListView<string, string>
    {
        PersistenceService persistenceService;

        user_context _userContext;

        public user_context userContext { set => _userContext = value; }
        
        Action<string> _onDelete;
        public Action<string> onDelete { set => _onDelete = value; }

        private Func<string, (BeamAnalysisModel, PersistedCrossSectionModel)> _onCopy;

        public Func<string, (BeamAnalysisModel, PersistedCrossSectionModel)> onCopy { set => _onCopy = value; }

        Action<string> _onClickRow;
        public Action<string> onClickRow { set => _onClickRow = value; }

        string[] _items = new string[0];

        // The ids of the designs listed, in their order.
        public string[] items { get => _items; set => _items = value; }

        public int selectedIndex { get; set; }

        // The ids of the selected designs; onValueChanged tells when they change.
        public SelectedIds selectedIds { get; } = new SelectedIds();

        // What the home screen does with a card once it shows its design (its clicks, whether it shows as selected).
        public Action<PortableCellView, string> fOnLayoutCell;

        DeleteFileMessageView deleteFileMessageView;

        /// <summary>
        /// The design whose ellipsis menu was opened last. The menu's commands act on this id, and
        /// it is static, so it is shared by every list.
        /// </summary>
        public static string selectedModelId;

        public override void create()
        {
            base.create();
            persistenceService = jalrofenApp.persistenceService;
            deleteFileMessageView = new DeleteFileMessageView();

            Action<INativeView, BeamAnalysisModel> onCardOptionsButtonClicked = (sourceView, model) =>
            {
                displayEllipsisMenu(sourceView as INativeView, model);
            };

            // Each command gets its own callback. A foreach variable is captured fresh on each
            // pass, so each callback keeps its own command.
            foreach (var command in new[] { "edit", "delete", "copy" })
            {
                registerContextMenuCallback(command, (str, view) => {
                    onHandleContextAction(command, selectedModelId);
                });
            }

            cellGenerator = new DesignCardCellView
            {
                onOptionsClicked = onCardOptionsButtonClicked
            };
            // Returns false when no model file exists for the id. That card then gets no design
            // and no fOnLayoutCell call.
            UpdateCell = (cell, id, index) =>
            {
                Optional<BeamAnalysisModel> maybeModel = persistenceService.ModelFileIO.get(id);
                if (maybeModel.hasOption) ((DesignCardCellView)cell).setDesignModel(maybeModel.option, persistenceService.SectionFileIO.get(id).option);
                if (maybeModel.hasOption) fOnLayoutCell?.Invoke((PortableCellView)cell, id);
                return maybeModel.hasOption;
            };
            invalidateCells();
        }

        internal void onHandleContextAction(string commandId, string id)
        {
            switch (commandId)
            {
                case "edit":
                    onClick(id);
                    break;
                case "delete":
                    // Nothing is deleted unless the alert reports acceptance. _onDelete runs
                    // first, while the model file can still be read; the activity's handler reads
                    // it before the files go.
                    deleteFileMessageView.show(() => {
                        _onDelete(id);
                        string modelId = id;
                        persistenceService.ModelFileIO.delete(modelId);
                        persistenceService.SectionFileIO.delete(modelId);
                        persistenceService.UserUnitsFileIO.delete(modelId);
                    });
                    break;
                case "copy":
                    Optional<BeamAnalysisModel> maybeModel = persistenceService.ModelFileIO.get(id);
                    Optional<PersistedCrossSectionModel> maybeSection = persistenceService.SectionFileIO.get(id);
                    if (maybeModel.hasOption) 
                    {
                        // Copying happens only when the model exists. The copy is then opened by
                        // its own id.
                        var pair = _onCopy(id);
                        onClick(pair.Item1.modelId);
                        
                    }
                    break;
            }

        }

        // Opens the design with the id, as a click on its card does.
        public void onClick(string id)
        {
            _onClickRow?.Invoke(id);
        }

        // Shows the cards of the listed ids again.
        public void invalidateCells()
        {
            // With no native view there is nothing to fill, but _items still keeps the ids.
            if (nativeView == null) return;
            // Each id is both the row's key and its data; the first field is always null.
            setSource(_items.Select(id => ((string)null, id, id)).ToArray());
        }

        // Lists the designs with the ids after those listed.
        public void addCells(string[] ids)
        {
            _items = _items.Concat(ids).ToArray();
            invalidateCells();
        }

        // Takes the designs with the ids off the list (and off the selection).
        public void removeCells(string[] ids)
        {
            // Removed ids also leave the selection, so it never keeps an id that is no longer
            // listed.
            _items = _items.Where(x => !ids.Contains(x)).ToArray();
            selectedIds.set(selectedIds.Where(x => !ids.Contains(x)).ToArray());
            invalidateCells();
        }

        // The id offset places from the id in ids, or null past either end.
        public string indexOfCellByOffset(string[] ids, string id, int offset)
        {
            int i = Array.IndexOf(ids, id);
            // With ids {a, b, c} and id b: offset 1 gives c, offset -2 gives null. An id not in
            // ids gives null.
            return i < 0 || i + offset < 0 || i + offset >= ids.Length ? null : ids[i + offset];
        }

        // Lists the designs with the ids in place of those listed; the selection keeps only those still listed.
        public void reloadModels(string[] ids, bool keepSelection = false)
        {
            _items = ids;
            // With keepSelection the selection keeps only ids in the new list; otherwise it is
            // emptied.
            selectedIds.set(keepSelection ? selectedIds.Where(ids.Contains).ToArray() : new string[0]);
            invalidateCells();
        }

        // Selects the designs with the ids (added to the selection unless clearSelections); redraws the cards, tells the listeners.
        public void selectCellsByIds(string[] ids, bool updateAllCells = true, bool notifyListeners = true, bool clearSelections = true)
        {
            // With selection {a} and ids {b}: clearSelections gives {b}, otherwise {a, b}.
            var selected = clearSelections ? ids : selectedIds.Union(ids).ToArray();
            selectedIds.set(selected, notifyListeners);
            // selectedIndex follows the last selected id. An id not listed gives -1, which is
            // raised to 0. An empty selection leaves it unchanged.
            if (selected.Length != 0) selectedIndex = Math.Max(Array.IndexOf(_items, selected.Last()), 0);
            if (updateAllCells) invalidateCells();
        }

        void displayEllipsisMenu(INativeView sourceView, BeamAnalysisModel model)
        {
            // Recorded before the menu is shown, so the command callbacks know which design it is
            // for.
            selectedModelId = model.modelId;
            var spec = menus.newMenu[AnalyticsEvent.open_ellipsis_menu_from_list];
            registerContextMenu(spec.id, sourceView);
            DestroyContextMenusIfNecessary();
            cellGenerator.onGenerate = null;
            spec.submitContextMenu(model.analyticsContext);
            Invalidate();
        }

        public override void wireEvents()
        {
            base.wireEvents();
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
        }
    }
}

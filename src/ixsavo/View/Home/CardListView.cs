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

        DeleteFileMessageView deleteFileMessageView;

        public static string selectedModelId;

        public override void create()
        {
            base.create();
            persistenceService = PersistenceService.Default;
            deleteFileMessageView = new DeleteFileMessageView();

            Action<INativeView, BeamAnalysisModel> onCardOptionsButtonClicked = (sourceView, model) =>
            {
                displayEllipsisMenu(sourceView as INativeView, model);
            };

            contextHandlers = new[] { "edit", "delete", "copy" }.Select(command => new ContextAction { commandId = command }).ToArray();
            handleContextAction = onHandleContextAction;

            onRowClicked = (cell, id) => onClick(id);

            CreateCell = (list, id) => new DesignCardCellView
            {
                onOptionsClicked = onCardOptionsButtonClicked
            };
            UpdateCell = (cell, id, index) =>
            {
                Optional<BeamAnalysisModel> maybeModel = persistenceService.ModelFileIO.get(id);
                if (maybeModel.hasOption) ((DesignCardCellView)cell).setDesignModel(maybeModel.option, persistenceService.SectionFileIO.get(id).option);
                return maybeModel.hasOption;
            };
        }

        internal void onHandleContextAction(string commandId, string id)
        {
            switch (commandId)
            {
                case "edit":
                    onClick(id);
                    break;
                case "delete":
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
                    if (maybeModel.hasOption && maybeSection.hasOption) 
                    {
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
            setSource(_items.Select(id => ((string)null, id, id)).ToArray());
        }

        void displayEllipsisMenu(INativeView sourceView, BeamAnalysisModel model)
        {
            selectedModelId = model.modelId;
            invalidate();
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

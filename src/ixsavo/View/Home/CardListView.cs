using System;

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

        DeleteFileMessageView deleteFileMessageView;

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
        }

        void onHandleContextAction(string commandId, string id)
        {
            switch (commandId)
            {
                case "edit":
                    onClick(id);
                    break;
                case "delete":
                    deleteFileMessageView.show(() => {
                        string modelId = id;
                        persistenceService.ModelFileIO.delete(modelId);
                        persistenceService.SectionFileIO.delete(modelId);
                        persistenceService.UserUnitsFileIO.delete(modelId);
                        
                        _onDelete(id);
                    });
                    break;
                case "copy":
                    Optional<BeamAnalysisModel> maybeModel = persistenceService.ModelFileIO.get(id);
                    Optional<PersistedCrossSectionModel> maybeSection = persistenceService.SectionFileIO.get(id);
                    if (maybeModel.hasOption && maybeSection.hasOption) 
                    {
                        var pair = _onCopy(id);
                        _onDelete(pair.Item1.modelId);
                        _onDelete("recentModel");
                        onClick(pair.Item1);
                        
                    }
                    break;
            }

        }

        void displayEllipsisMenu(INativeView sourceView, BeamAnalysisModel model)
        {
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

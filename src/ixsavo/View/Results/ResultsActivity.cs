/*
 * Controls the results screen. initView gives ResultsActivityView the user context and a fresh
 * results collection. It then creates a BeamDesignViewController, hooks its save and delete
 * callbacks, and shares it with the view and its configuration panel before the first
 * viewModelChanged. A save points the session and the results collection at the saved design's id.
 * A delete points the session at the collection's file name. unwireEvents clears all three
 * callbacks.
 */
using Foundation;
using AppKit;
using jalrofen.view;
using jalrofen.app;
using jalrofen.app.environment;
using jalrofen.config;
using jalrofen.core.builtin;
using jalrofen.core.config;
using jalrofen.core.persistence;
using jalrofen.drawing;
using jalrofen.numerics;
using Newtonsoft.Json;
using YamlDotNet.Serialization;
using jalrofen.core;
using ixsavo.view.design.controller;
using jalrofen.nat;

namespace ixsavo.view.results
{
    internal class ResultsActivity : PortableController<ResultsActivityView>
    {

        public theme theme => togglesAreDark.value ? theme.dark : theme.light;
        BeamDesignViewController designViewController;
        /// <summary>Where the results of the design saved last are kept (its dataset's file name follows the design's id).</summary>
        readonly ixsavo.persistence.design_results_collection _designServices = new ixsavo.persistence.design_results_collection(PersistenceService.Default);

        static PersistenceService g_persistenceService => PersistenceService.Default;

        public override void create()
        {
            view.create();
        }

        void registerDesignObserver()
        {
            // On save, the session is reset to the context before the dataset file name follows
            // the model's id.
            designViewController.onModelSaved = model =>
            {
                view.session.setContext(_userContext);
                view.session.resetCollectionFileName();
                _designServices.updateDatasetFileName(model.modelId);
            };
            designViewController.onModelDeleted = model =>
            {
                view.session.setContext(_userContext);
                view.session.collection = _designServices.collectionFileName;
            };
            designViewController.onModelUpdated = model =>
            {
            };
        }

        public override void initView()
        {
            view.userContext = _userContext;
            view.session = new ixsavo.persistence.design_results_collection(g_persistenceService);

            // The view takes its units and notation here, so userContext must be set just before.
            view.initView();

            view.onGoBack = null;

            designViewController = new BeamDesignViewController();
            // The callbacks are hooked before the controller gets its context or any view model
            // change.
            registerDesignObserver();

            designViewController.userContext = _userContext;
            designViewController.userUnits = _userContext.units;
            designViewController.userContext = _userContext;
            designViewController.sectionStresses = view;
            // The section preferences reach the controller before viewModelChanged pushes the
            // first state to the views.
            designViewController.onSectionPreferencesChanged(_userContext.preferences_section);

            view.designConfigurationPanel.view.designViewController = designViewController;
            // The panel gets the application's user context, not this controller's _userContext.
            view.designConfigurationPanel.view.userContext = jalrofenApp.userContext;
            view.designViewController = designViewController;
            designViewController.viewModelChanged();
        }

        public override void onUpdateViewModel()
        {
            view.onUpdateViewModel();
        }

        public override void wireEvents()
        {
            view.wireEvents();
        }

        public override void unwireEvents()
        {
            // Clearing the callbacks stops the controller from calling into this screen after it
            // is unwired.
            designViewController.onModelSaved = designViewController.onModelDeleted = designViewController.onModelUpdated = null;
            view.unwireEvents();
        }
    }
}

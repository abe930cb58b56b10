using jalrofen.config;
using ixsavo.controllers;

namespace jalrofen.app {

    /// <summary>
    /// The running app as its services reach it: its storage, settings and model helpers.
    /// </summary>
    class application {
        /// <summary>
        /// The only instance, since the constructor is private.
        /// </summary>
        public static readonly application _ = new application();

        public PersistenceService persistence { get { return PersistenceService.Default; } }

        public UserSettings userSettings { get { return App.Current?.UserSettings; } }

        public LightweightUserUnitsFacade unitSettings { get { return userSettings?.UnitSettings ?? LightweightUserUnitsFacade._default; } }

        public readonly ModelInitUtils modelInitUtils;

        application() {
            // The lambda reads unitSettings on each call, so ModelInitUtils gets the user's
            // current units (or the defaults when no app runs), not those at startup.
            modelInitUtils = new ModelInitUtils { getUnits = () => unitSettings };
        }
    }
}

using jalrofen.app;

namespace ixsavo.app {
    /// <summary>
    /// The app's storage as the design file services reach it: the persistence service set at launch.
    /// </summary>
    static class NativeDaoApp {
        /// <summary>
        /// Read on each access, so it follows whatever Default is at the time of the call.
        /// </summary>
        public static PersistenceService persistenceService => PersistenceService.Default;
    }
}

/*
 * Deletes a stored design file: deleteFile hands the id and the user context, under the fixed
 * "analysis" collection, to the app's persistence service.
 */
using jalrofen.app;
using ixsavo.model.design;
using jalrofen.config;
using jalrofen.vectors;
using ixsavo.app;

namespace ixsavo.api {
    internal static class DesignFileService {
        private static readonly ExportLinkService exportLinkService = new ExportLinkService();

        private static readonly string collection = "analysis";
        /// <summary>
        /// This is read from the app on every access and is never cached.
        /// </summary>
        private static PersistenceService persistence => NativeDaoApp.persistenceService;

        public static void deleteFile(string id, user_context userContext) {
            persistence.delete(collection, id, userContext);
        }
    }
}

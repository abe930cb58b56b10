/*
 * Passes saves and deletes of beam analysis models for a collection straight to the application's
 * persistence service.
 */
using IxsavoModel=ixsavo.model.design;
using jalrofen.app;
using application=jalrofen.app.application;


namespace ixsavo.dao {

    static class BeamAnalysisStore {

        private static PersistenceService persistence {
            get
            {
                // Looked up on each call rather than held in a field.
                return application._.persistence;
            }
        }

        /// <summary>
        /// Saves the model under the given collection with the user's context.
        /// </summary>
        static public void save(string collection, IxsavoModel.BeamAnalysisModel model, user_context userContext)
        {
            persistence.save(collection, model, userContext);
        }

        static public void delete(string collection, string id, user_context userContext)
        {
            persistence.delete(collection, id, userContext);
        }
        }
}

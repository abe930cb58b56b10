namespace jalrofen.app
{
    // How the store clients (DesignFileStoreClient, CrossSectionStoreClient, DesignFileClient) write and delete a stored model.
    static class PersistenceServiceStore
    {
        extension(PersistenceService persistence)
        {
            /// <summary>Stores the model in the collection as its next revision (a model of a kind that is not stored is left as it is).</summary>
            public void save(object model, string collection, user_context context)
            {
                if (model is global::ixsavo.model.PersistedModel persisted)
                    persistence.storeObject(context, collection, persisted, false, true);
            }

            /// <summary>Deletes the model with that id from the collection.</summary>
            public void deleteModelWithId(string collection, string id, user_context context)
            {
                persistence.deleteObject(context, collection, id);
            }

            // The forms BeamAnalysisStore and DesignFileService store and delete by: the collection first.
            public void save(string collection, object model, user_context context) => persistence.save(model, collection, context);
            public void delete(string collection, string id, user_context context) => persistence.deleteModelWithId(collection, id, context);
        }
    }
}

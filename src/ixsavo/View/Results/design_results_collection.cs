using jalrofen.app;
using jalrofen.core.app;

namespace ixsavo.persistence
{
    /// <summary>
    /// The stored results of a design, as the results screen keeps them: the user's store, the context it is read in,
    /// and the collection (file name) they are kept under, by default the designs' own.
    /// </summary>
    internal class design_results_collection
    {
        readonly PersistenceService persistence;
        user_context context;

        public design_results_collection(PersistenceService persistence)
        {
            this.persistence = persistence;
            resetCollectionFileName();
        }

        public string collection { get; set; }

        /// <summary>The file name of the dataset of the design saved last: its collection and the design's id.</summary>
        public string collectionFileName { get; private set; }

        public void setContext(user_context context) => this.context = context;

        public void resetCollectionFileName() => collection = AppPersistenceService.designCollection;

        public void updateDatasetFileName(string modelId) => collectionFileName = $"{collection}/{modelId}";
    }
}

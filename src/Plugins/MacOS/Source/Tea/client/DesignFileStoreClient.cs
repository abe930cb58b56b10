/*
 * Saves a design model to the named collection, then sends design-file-modified for the "design"
 * collection and cross-section-file-modified for any other collection name.
 */
using jalrofen.app;

using ixsavo.model.design;
using ixsavo.view.app;

namespace ixsavo.view.client
{
    static class DesignFileStoreClient
    {
        public static void save(string collection, BeamAnalysisModel model, user_context userContext)
        {
            var service = userContext.persistenceService;
            service.save(model, collection, userContext);
            if(collection == "design")
                UserStory.designFileModified(userContext);
            else {
                UserStory.crossSectionFileModified(userContext);
            }
        }
    }
}

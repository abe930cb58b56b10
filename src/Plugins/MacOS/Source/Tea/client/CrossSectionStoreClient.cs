/*
 * Saves a cross-section model to the "cross-section" collection through the user's persistence
 * service, then records a cross-section-modified usage event.
 */
using jalrofen.app;
using ixsavo.model.design;
using ixsavo.view.app;

namespace ixsavo.view.client
{
    static class CrossSectionStoreClient
    {
        public static void save(PersistedCrossSectionModel model, user_context userContext)
        {
            userContext.persistenceService.save(model, "cross-section", userContext);
            UserStory.crossSectionFileModified(userContext);
        }
    }
}

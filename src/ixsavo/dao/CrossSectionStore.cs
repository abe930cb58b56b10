/*
 * Declares a save entry point for persisted cross-section models that takes the user's context.
 */
using IxsavoModel=ixsavo.model.design;
using jalrofen.app;

namespace ixsavo.dao {

    static class CrossSectionStore{
        public static void save(IxsavoModel.PersistedCrossSectionModel model, user_context userContext)
        {
        }
    }
}

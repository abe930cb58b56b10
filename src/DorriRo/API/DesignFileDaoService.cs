using jalrofen.app;
using jalrofen.config;
using ixsavo.model.frame;
using static ixsavo.api.ExportLinkService;
using ixsavo.app;
using ixsavo.view.app;

namespace ixsavo.api {

    internal static class DesignFileDaoService {
        public static void save(FrameDesignFile model, user_context userContext) {
            NativeDaoApp.persistenceService.storeObject(userContext, SHEndpoints.frame_design, model, false, true);
        }
    }
}

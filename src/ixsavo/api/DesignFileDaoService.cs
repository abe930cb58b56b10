/*
 * A static save entry point that takes a frame design file and the caller's user context.
 */
using jalrofen.app;
using jalrofen.config;
using ixsavo.model.frame;
using static ixsavo.api.ExportLinkService;

namespace ixsavo.api {

    internal static class DesignFileDaoService {
        public static void save(FrameDesignFile model, user_context userContext) {
        }
    }
}

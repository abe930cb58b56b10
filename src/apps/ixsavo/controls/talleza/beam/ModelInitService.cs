using jalrofen.app;
using jalrofen.config;
using ixsavo.controllers;

namespace ixsavo.beam {

    static class ModelInitService {
        private static readonly double beamLength;

        private static UserSettings userSettings { get { return application._.userSettings; } }

        private static LightweightUserUnitsFacade unitSettings { get { return application._.unitSettings; } }

        private static ModelInitUtils modelInitUtils {
            get { return application._.modelInitUtils; }
        }

    }

}

/*
 * Resets a beam analysis model to a new design, using settings read from the application object.
 */
using jalrofen.app;
using jalrofen.config;
using ixsavo.controllers;
using ixsavo.model.design;
using jalrofen.numerics;

namespace ixsavo.beam {

    static class ModelInitService {
        private static readonly double beamLength = 1;

        /// <summary>
        /// Read from the application singleton on every access, not cached.
        /// </summary>
        private static UserSettings userSettings { get { return application._.userSettings; } }

        private static LightweightUserUnitsFacade unitSettings { get { return application._.unitSettings; } }

        private static ModelInitUtils modelInitUtils {
            get { return application._.modelInitUtils; }
        }

        // A new design: beamLength long in the user's length unit, with no supports or loads yet.
        public static BeamAnalysisModel initModel(BeamAnalysisModel model) {
            // The cast throws if the model is not a BeamAnalysisFile.
            var file = (BeamAnalysisFile)model;
            // The length is 1 in whichever unit the user has set for lengths.
            file.beamLength = new value_with_units(beamLength, unitSettings.unitFor(MeasurementType.Length));
            (file.supports, file.pointLoads, file.distributedLoads) = (new(), new(), new());
            return model;
        }

    }

}

/*
 * Writes display settings and text into a design in place; storing it is up to the caller. Each
 * text writer changes only a BeamAnalysisFile and ignores other models.
 */
using beamer.util;
using ixsavo.model;
using ixsavo.model.design;
using jalrofen.app;
using jalrofen.config;

namespace ixsavo.view.client.dao
{
    static class FormatModelController {
        /// <summary>
        /// A null argument leaves that setting as it is, so one call can change a single setting.
        /// Each write passes true as its second argument, in the order units, notation, moment
        /// flip.
        /// </summary>
        public static void writeFormatting(BeamAnalysisFile design, LightweightUserUnitsFacade units, number_display_formatting? notation, bool? flipMoment) {
            if(units != null) {
                design.write_units(units, true);
            }
            if(notation != null) {
                design.write_notation((number_display_formatting)notation, true);
            }
            if(flipMoment != null) {
                design.write_flip_moment((bool)flipMoment, true);
            }
        }

        // The design's title, description and notes, as they are typed (the design's edit handler stores the design as its next revision).
        public static void writeTitle(PersistedModel design, string value) {
            if(design is BeamAnalysisFile file) {
                file.title = value;
            }
        }
        public static void writeDescription(PersistedModel design, string value) {
            if(design is BeamAnalysisFile file) {
                file.description = value;
            }
        }
        public static void writeNotes(PersistedModel design, string value) {
            if(design is BeamAnalysisFile file) {
                file.notes = value;
            }
        }
    }
}

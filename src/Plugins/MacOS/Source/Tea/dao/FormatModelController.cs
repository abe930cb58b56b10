using beamer.util;
using ixsavo.model;
using ixsavo.model.design;
using jalrofen.app;
using jalrofen.config;

namespace ixsavo.view.client.dao
{
    static class FormatModelController {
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

        // The design's title, description and notes, stored as they are typed.
        public static void writeTitle(PersistedModel design, string value) {
            if(design is BeamAnalysisFile file) {
                file.title = value;
                file.save();
            }
        }
        public static void writeDescription(PersistedModel design, string value) {
            if(design is BeamAnalysisFile file) {
                file.description = value;
                file.save();
            }
        }
        public static void writeNotes(PersistedModel design, string value) {
            if(design is BeamAnalysisFile file) {
                file.notes = value;
                file.save();
            }
        }
    }
}

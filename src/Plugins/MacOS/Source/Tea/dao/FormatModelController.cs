using beamer.util;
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
    }
}

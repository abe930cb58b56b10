using System.Collections.Generic;
using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;

namespace ixsavo.model.design
{
    // How the design's report is formatted (its units, notation, moment sign), as FormatModelController writes it.
    // With replace false a setting already made in the design is kept.
    partial class BeamAnalysisFile
    {
        public void write_units(LightweightUserUnitsFacade units, bool replace)
        {
            var f = format ?? new report_formatting();
            if (replace || f.units == null) f.units = new Dictionary<string, unit_info>(units.dataRef);
            format = f;
        }

        public void write_notation(number_display_formatting notation, bool replace)
        {
            var f = format ?? new report_formatting();
            if (replace || f.notation == null) {
                f.notation = notation.type;
                f.significantFigures = notation.significantFigures;
            }
            format = f;
        }

        public void write_flip_moment(bool flipMoment, bool replace)
        {
            var f = format ?? new report_formatting();
            if (replace || f.flipMomentDiagram == null) f.flipMomentDiagram = flipMoment;
            format = f;
        }
    }
}

using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using ixsavo.model.calculation;

namespace ixsavo.view.design.controller
{
    internal struct diagrams_update
    {
        public value_with_units beamLength { get; set; }
        public number_display_formatting notation { get; set; }
        public LightweightUserUnitsFacade userUnits { get; set; }
        public bool flipMoment { get; set; }
        public full_results results { get; set; }
        public ruler_results rulerResults { get; set; }
    }
}

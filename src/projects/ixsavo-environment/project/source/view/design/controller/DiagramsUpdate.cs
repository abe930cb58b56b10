using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using ixsavo.model.calculation;
using ixsavo.view.design.diagrams;

namespace ixsavo.view.design.controller
{
    internal class diagrams_update
    {
        public value_with_units beamLength { get; set; }
        public number_display_formatting notation { get; set; }
        public LightweightUserUnitsFacade userUnits { get; set; }
        public bool flipMoment { get; set; }
        public full_results results { get; set; }
        public ruler_results rulerResults { get; set; }

        // What PlotViewGroupHelper draws: the places along the beam, each diagram's values there, its limit and the
        // parts beyond its limits (excess). Values in internal units. The lateral, acceleration, gravity and torsion
        // members come from another version of the program (none of them is computed here): they take the form of
        // the bending and shear members and stay empty.
        public beam_limits beam;
        public decimal[] xAxis;

        public decimal[] bendingStressData, shearData, deflectionYData, deflectionZData;
        public decimal? bendingStressLimit, shearStressLimit, deflectionYUnusedCapacity, deflectionZUnusedCapacity;
        public PlotData bendingExcessNeg, bendingExcessPos, shearExcessNeg, shearExcessPos, deflectionYExcess, deflectionZExcess;

        public decimal[] lateralData, accelerationStressData, gravityStressData, torsionData;
        public decimal? lateralStressLimit, accelerationStressLimit, gravityStressLimit, torsionStressLimit;
        public PlotData lateralExcessNeg, lateralExcessPos, accelerationExcessNeg, accelerationExcessPos, gravityExcessNeg, gravityExcessPos, torsionExcessNeg, torsionExcessPos;
    }
}

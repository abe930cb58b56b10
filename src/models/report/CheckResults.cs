using beamer.analysis;
using beamer.analysis.limitchecks;
using beamer.analysis.outputs;
using beamer.model;
using beamer.model.crosssection;
using jalrofen.app;
using jalrofen.containers;
using jalrofen.numerics;
using jalrofen.util;
using jalrofen.util.logging;
using limitstate;
using ixsavo.limitstate;
using limitstate_resistance = limitstate.resistance;

namespace ixsavo.limitchecks
{
    struct check_results
    {
        public NumericValue? deflection;

        public NumericValue? bendingStrengthTop;

        public NumericValue? bendingStrengthBottom;

        public NumericValue? shearStrength;

        public NumericValue? ltb;

        /// <summary>The checks' ratios (demand / capacity; above 1 fails), where they were made.</summary>
        public static check_results of(deflection_checks d, stress_checks s) => new check_results {
            deflection = d.ratio is double rd ? new NumericValue(rd) : null,
            bendingStrengthTop = s.topRatio is double rt ? new NumericValue(rt) : null,
            bendingStrengthBottom = s.bottomRatio is double rb ? new NumericValue(rb) : null,
            shearStrength = s.shearRatio is double rv ? new NumericValue(rv) : null,
        };
    }
}

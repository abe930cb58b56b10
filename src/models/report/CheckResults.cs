/*
 * Holds the outcome of each limit check as a nullable numeric value: deflection, top and bottom
 * bending strength, shear strength and ltb. A default instance has every field null.
 */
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
    }
}

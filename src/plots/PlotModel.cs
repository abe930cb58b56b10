/*
 * Bundles plot data: one numeric vector per limit check, including vertical bending and shear,
 * plus three stress profile plots across the cross-section, one for shear and one each for
 * negative and positive normal stress.
 */
using beamer.crosssection;
using beamer.crosssection.info;
using beamer.model;
using beamer.model.crosssection;
using jalrofen.numerics;
using jalrofen.util;
using ixsavo.plots;

namespace ixsavo.model.plots
{
    struct limit_plot_vectors
    {
        public NumericVector deflection;
        public NumericVector bendingStrength;
        public NumericVector shearStrength;
        public NumericVector ltb;
        public NumericVector vertialBendingStrength;
        public NumericVector verticalShearStrength;
    }

    struct max_internal_stress_vertical_plots
    {
        public plot_model crossSectionShearStressProfile;
        public plot_model crossSectionNormalStressProfileNeg;
        public plot_model crossSectionNormalStressProfilePos;
    }
}

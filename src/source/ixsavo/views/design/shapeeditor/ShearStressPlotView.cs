/*
 * Shows a section's average shear stress. On each update, the group's title and range come from
 * the model's minimum and maximum average shear, or fall back to zero in stress units when there
 * is no model. The curve is then rebuilt from the shear stress profile as a symmetric line, and
 * the view is redrawn. Violation colours are used when either the deflection checks or the stress
 * checks report any violation.
 */
using System.Runtime.CompilerServices;
using beamer.charts;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using KGySoft.CoreLibraries;
using ixsavo.limitchecks;
using ixsavo.model.plots;
using ixsavo.view.design.editor.diagrams.components;

namespace ixsavo.view.design.shapeeditor
{
    internal class ShearStressPlotView : VerticalPlotView
    {
        PlotViewGroupHelper group = new PlotViewGroupHelper();

        public ShearStressPlotView()
        {

        }

        public override void style()
        {
            base.style();

            // The title and the range readout are placed from the view's origin.
            group.absTitle(origin);
            group.rangeAbsBottom(origin);
        }

        public void handleModelUpdate(max_internal_stress_vertical_plots? v, limit_plot_vectors? limitPlots, (deflection_checks, stress_checks)? checks, LightweightUserUnitsFacade userUnits, number_display_formatting notation)
        {
            if (v == null)
            {
                group.titleText = null;
                group.rangeMin_notNeg = group.rangeMin = new value_with_units(0, userUnits.stress_force_per_length);
                group.rangeMax_notNeg = group.rangeMax = new value_with_units(0, userUnits.stress_force_per_length);
                // The unit symbol is set only here, when there is no model.
                group.unitName = userUnits.unit_info(unit_dimension.force_per_length).user_unit.symbol;
            }
            else
            {
                var model = v.Value;
                var minAvgShear = model.minMaxStressMagnitude.minimum_value_average_shear;
                var maxAvgShear = model.minMaxStressMagnitude.maximum_value_average_shear;

                group.titleText = jalrofen.localization.LocalizedStrings.AVERAGE_SHEAR_STRESS;
                group.rangeMin_notNeg = group.rangeMin = minAvgShear;
                group.rangeMax_notNeg = group.rangeMax = maxAvgShear;
            }

            // Clearing first means each update replaces the curve.
            datas.Clear();
            // Missing checks give the normal colours. Colour, width and fill each evaluate the
            // same test.
            var lineColor = checks?.DoIt(static (deflection_checks d, stress_checks s) => s.anyViolation || d.anyViolation) == true ? theme.shearStressPlotViolationColor : theme.shearStressLineColor;
            var lineWidth = checks?.DoIt(static (deflection_checks d, stress_checks s) => s.anyViolation || d.anyViolation) == true ? theme.plotViewViolatedLine : theme.plotViewLine;
            var fillColor = checks?.DoIt(static (deflection_checks d, stress_checks s) => s.anyViolation || d.anyViolation) == true ? theme.shearStressPlotFillViolationColor : theme.shearStressPlotFillColor;
            // The symmetric line also takes the number notation.
            CustomPlotView.createUnitSymmetricLine(datas, v, p => p.crossSectionShearStressProfile, lineWidth, lineColor, fillColor, notation);
            invalidate();
        }
    }
}

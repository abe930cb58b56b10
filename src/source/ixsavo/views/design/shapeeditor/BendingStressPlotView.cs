/*
 * Shows a section's bending stress. On each update, the group's title and range come from the
 * model's minimum and maximum compression values, or fall back to zero in stress units when there
 * is no model. The curves are then rebuilt from the positive and negative normal stress profiles,
 * in violation colours when the stress checks report any violation, and the view is redrawn.
 */
using System.Runtime.CompilerServices;
using beamer.charts;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;
using ixsavo.limitchecks;
using ixsavo.model.plots;
using ixsavo.view.design.editor.diagrams.components;

namespace ixsavo.view.design.shapeeditor
{
    internal class BendingStressPlotView : VerticalPlotView
    {
        PlotViewGroupHelper group = new PlotViewGroupHelper();

        public BendingStressPlotView()
        {

        }

        public override void style()
        {
            base.style();

            // The title and the range readout are placed from the view's origin.
            group.absTitle(origin);
            group.rangeAbsBottom(origin);
        }

        public void handleModelUpdate(max_internal_stress_vertical_plots? v, limit_plot_vectors? limitPlots, stress_checks? limitChecks, LightweightUserUnitsFacade userUnits, number_display_formatting notation)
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
                var minBendingStress = model.minMaxCompressionTension.minimum_value_of_positive_and_negative_compression;
                var maxBendingStress = model.minMaxCompressionTension.maximum_value_of_positive_and_negative_compression;

                group.titleText = jalrofen.localization.LocalizedStrings.BENDING_STRESS;
                group.rangeMin_notNeg = group.rangeMin = minBendingStress;
                group.rangeMax_notNeg = group.rangeMax = maxBendingStress;
                // The range for non-positive values is the reverse pair: minimum from the maximum
                // and maximum from the minimum.
                group.rangeMin_notPos = maxBendingStress;
                group.rangeMax_notPos = minBendingStress;
            }

            // Clearing first means each update replaces the curves rather than adding to them.
            datas.Clear();
            // Missing checks give the normal colours.
            var lineColor = limitChecks?.anyViolation == true ? theme.bendingStressPlotViolationColor : theme.bendingStressLineColor;
            var lineWidth = limitChecks?.anyViolation == true ? theme.plotViewViolatedLine : theme.plotViewLine;
            var fillColor = limitChecks?.anyViolation == true ? theme.bendingStressPlotFillViolationColor : theme.bendingStressPlotFillColor;
            CustomPlotView.createUnitAsymmetricLines(datas, v, p => p.crossSectionNormalStressProfilePos, p => p.crossSectionNormalStressProfileNeg, lineWidth, lineColor, fillColor);
            invalidate();
        }
    }
}

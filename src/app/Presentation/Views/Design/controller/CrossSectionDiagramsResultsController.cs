/*
 * Drives the cross-section stress plots through two plot groups: shear, whose first view shows the
 * max shear stress, and bending, whose first two views show the negative and positive normal
 * stress, all with x shown in feet and y in kilopascals. constructViewHierarchy attaches these
 * three views under the diagrams view's symmetric max-value layer. On each calculation,
 * applyDiagramResults hands the groups their largest and smallest stress profiles. Only when the
 * limit vectors differ from the last ones taken does it rebuild the three views, with zero rows, a
 * labelled strip and limit lines. applyRulerResults hands both groups the stresses read at the
 * ruler.
 */
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.system;
using ixsavo.view.design.diagrams;
using ixsavo.model.units;
using ixsavo.view.design.utils;
using beamer.common.unitscales;
using jalrofen.config;
using ixsavo.model.plots;
using ixsavo.limitchecks;
using jalrofen.app;
using ixsavo.model.calculation;
using ixsavo.view.design.editor.diagrams.components;
using vertical_table = ixsavo.model.plots.plot_model;
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.vectors;

namespace ixsavo.view.design.controller {

    partial class CrossSectionDiagramsResultsController {
        /// <summary>
        /// Both helpers are built once in the constructor; their plotViews, allPlots and
        /// plotLimitViews are read by position (shear at 0, bending at 0 and 1).
        /// </summary>
        PlotViewGroupHelper shear, bending;

        readonly PlotView maxShearStressView, maxNegBendingStressView, maxPosBendingStressView;
		
		/// <summary>
		/// Each read builds a new pen: blue, 1 wide, dashes of 8 on and 8 off.
		/// </summary>
		static Pen dashPen => new Pen(colors.Blue, 1f) { DashStyle = DashStyle.Dash, DashLineLengths = new []{8f,8f} };

        static label_settings subtleLabel => new label_settings { Foreground = colors.DimGray };

        public void style() {

        }

        public CrossSectionDiagramsResultsController() {
            

            shear = new PlotViewGroupHelper("max_shear_stress",new PlotView.internal_stress_plot_delegate());
			// The shear group's first plot and first plot view become the max shear stress view.
			maxShearStressView = shear.allPlots[0].Välj(this.shear.plotViews[0]).Med(set_factor: x => x.toFootUnits(), set_limit: y => y.toKilopascalUnits());

            bending = new PlotViewGroupHelper("max_normal_stress",new PlotView.internal_stress_plot_delegate());
			var plotViews = bending.plotViews;
			var plots = bending.allPlots;
			// Bending plots 0 and 1 become the negative and positive views, both labelled in dim
			// gray.
			maxNegBendingStressView = plots[0].Välj(plotViews[0]).Med(labelSetting: subtleLabel, set_factor: x => x.toFootUnits(), set_limit: y => y.toKilopascalUnits());
			maxPosBendingStressView = plots[1].Välj(plotViews[1]).Med(labelSetting: subtleLabel, set_factor: x => x.toFootUnits(), set_limit: y => y.toKilopascalUnits());

			
		}

		public void constructViewHierarchy(DiagramsView view) {
            view.symmetricMaxValueBg.addChildren(this.maxShearStressView.node, this.maxNegBendingStressView.node, this.maxPosBendingStressView.node);
        }

        public void applyDiagramResults(DiagramsView view, DiagramsInteractionController maybeController,
        internal_stress_vertical_plots? v,max_internal_stress_vertical_plots? internal_stress_vertical_max,limit_plot_vectors? limitPlots,
            ( deflection_checks deflection_check, stress_checks stress_check) ? checks, LightweightUserUnitsFacade userUnits, number_display_formatting notation
        ) {
        	// The shear group gets only the max profile, since shouldApplyToTrailingCompression is
        	// false; the bending group also sets its second view from the min profile.
        	applyDiagramStyle(this.shear, view.symmetricMaxValueBg, maybeController, v?.max_shear_stress, v?.min_shear_stress, shouldApplyToTrailingCompression: false);
            applyDiagramStyle(this.bending, view.symmetricMaxValueBg, maybeController, v?.max_normal_stress, v?.min_normal_stress, shouldApplyToTrailingCompression: true);
		
            // Only take the vectors once
            if(shouldReload(ref limitPlots)) {

                // Resets one view: one (0, 0) vector per row of plot.height, a single strip
                // labelled from 0 to that height, and a redraw request. Each of the group's limit
                // line sets is then drawn from the limit of the given type (null when limitPlots
                // is null), only at points below the height.
                void stressMax(string type, PlotView plotView, PlotViewGroupHelper.limitLinePoints[] limitLinePointsMatrix, vertical_table plot, string label) {
                    var zeroPlot = new map(zero => (0L, 0L).asVector()).toList(plot.height.asNumeric);
                    plotView.yValues = zeroPlot;
                    var limit = limitPlots?.stress?.@for(type);
                    plotView.stripYValuesAndIndices = new[] {
                      (label, (0L, plot.height.asDecimal).asVector()),
                    };
                    plotView.request_redraw();
                    foreach(var limitDisplay_unchecked in limitLinePointsMatrix) {
                        limitDisplay_unchecked.plotLimitLines(view, z => z.y < plot.height, limit, userUnits);
                    }
                }

                // Unlike the other plots, this one reloads immediately.
                stressMax("shear_parallel_XYZ", maxShearStressView, this.shear.plotLimitViews[0], internal_stress_vertical_max?.crossSectionShearStressProfile ?? y_vectors_for(1), isMax ? "Max Stress, XYZ " : "Min Stress, XYZ");
                // With isMax true the negative view takes bending limit views 1 and the positive
                // view takes 0; with isMax false they swap, while the labels stay the same.
                stressMax("normal_compression_XYZ", maxNegBendingStressView, this.bending.plotLimitViews[isMax ? 1 : 0], internal_stress_vertical_max?.crossSectionNormalStressProfileNeg ?? y_vectors_for(1), "Min Stress, XYZ ");
                stressMax("straight_normal_tension_XYZ", maxPosBendingStressView, this.bending.plotLimitViews[isMax ? 0 : 1], internal_stress_vertical_max?.crossSectionNormalStressProfilePos ?? y_vectors_for(1), "Max Stress, XYZ ");
            }
        }

        /// <summary>
        /// Both groups read the same pointer; a null pointer passes null stresses to each.
        /// </summary>
        public void applyRulerResults(DiagramsView view, vertical_pointer_results? pointerValues, LightweightUserUnitsFacade userUnits, number_display_formatting notation) {
            this.shear.applyResults(view, pointerValues?.shearStress, userUnits, notation);
            this.bending.applyResults(view, pointerValues?.normalStress, userUnits, notation);
        }

        /// <summary>Whether the plots show the largest stresses (else the smallest).</summary>
        public bool isMax { get; set; } = true;

        limit_plot_vectors? takenLimits;

        /// <summary>Whether these limits are new since the last ones taken (and takes them).</summary>
        bool shouldReload(ref limit_plot_vectors? limits) {
            // Example: the first call with limits L reloads and keeps L, and an equal L next
            // returns false. A null call returns true and leaves takenLimits null, so every
            // following null call reloads too.
            if (takenLimits != null && EqualityComparer<limit_plot_vectors?>.Default.Equals(takenLimits, limits)) return false;
            takenLimits = limits;
            return true;
        }

        /// <summary>Gives the group's plots the largest stress profile, and the smallest to its trailing plot when asked.</summary>
        void applyDiagramStyle(PlotViewGroupHelper group, plot_layer layer, DiagramsInteractionController controller, plot_model? max, plot_model? min, bool shouldApplyToTrailingCompression) {
            // The first view always takes the max profile, with null and default for the other two
            // arguments.
            group.plotViews[0].setModel(max, null, default);
            if (shouldApplyToTrailingCompression) group.plotViews[1].setModel(min, null, default);
        }

        /// <summary>A profile of zeros over the given number of rows.</summary>
        static plot_model y_vectors_for(int rows) => new plot_model { x = new NumericVector(Enumerable.Range(0, rows).Select(i => (double)i).ToArray()), y = new NumericVector(rows), measurementType = MeasurementType.Pressure };

        /// <summary>Makes a value for each row.</summary>
        class map {
            readonly Func<int, Vector> f;
            public map(Func<int, Vector> f) { this.f = f; }
            /// <summary>
            /// rows.value is truncated to int, so 2.7 gives 2 entries and 0 gives an empty list; a
            /// negative value makes Enumerable.Range throw.
            /// </summary>
            public List<Vector> toList(NumericValue rows) => Enumerable.Range(0, (int)rows.value).Select(f).ToList();
        }
    }

}

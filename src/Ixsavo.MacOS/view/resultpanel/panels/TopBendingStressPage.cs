/*
 * Shows top bending stress. On a diagram update it redraws only when the equation system and all
 * three stress plot sets are present, naming the diagram after the maximum top bending value. A
 * redraw applies the diagram with normal number formatting and updates the equations view. It also
 * refreshes the pointer diagram in the chart's coordinates and keeps the variable limits'
 * positions as limitsCoordTransform. Pointer results go to the base page; solver sub-problem
 * results are ignored.
 */
using jalrofen.base_type.ex;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.geometry;
using jalrofen.util;
using jalrofen.view;
using ixsavo.log;
using ixsavo.model;
using ixsavo.model.beam;
using ixsavo.model.calculation;
using ixsavo.model.calculation.diagrams.new_diagram;
using ixsavo.model.equations;
using ixsavo.model.problem;
using ixsavo.model.solver;
using ixsavo.util.geometry;
using ixsavo.view.design.controller;
using ixsavo.view.design.equations;
using ixsavo.view.scrollview;
using ixsavo.base_type;
using number_display_formatting = jalrofen.app.number_display_formatting;

namespace ixsavo.view.design.resultspanel.panels
{
    /// <summary>
    /// page for the chart and its variables
    /// </summary>
	class TopBendingStressPage : ChartPage, ResultPage
	{
		protected override string title => "top bending";

		public override void create()
		{
			base.create();
		}

		public override void LayoutSubviews()
		{
			base.LayoutSubviews();
		}

	    public override void receiveProps(diagrams_update update)
	    {
            // If any part is missing, the chart, the equations view and the pointer diagram all
            // stay as they were.
            var new_diagram = 
		        update.rules.equation_system != null
		        && update.max_int_stress_vec.internal_stress_vertical_plots != null
		        && update.max_int_stress_vec.max_internal_stress_vertical_plots != null
		        && update.max_int_stress_vec.limit_plot_vectors != null;

            if (new_diagram)
            {
                var userUnits = new LightweightUserUnitsFacade(DataPath.top_dir_path, DataPath.top_dir_path, Application.imperialSettings, Application.metricSettings);

                var indexedDiagram = NewDiagram
                    .variable_name(update.max_int_stress_vec.max_internal_stress_vertical_plots.max_top_bending.normal_variable.user_value)
                    .internal_stress_diagram(
                        sp: update.max_int_stress_vec.internal_stress_vertical_plots,
                        max_sp: update.max_int_stress_vec.max_internal_stress_vertical_plots,
                        limit: update.max_int_stress_vec.limit_plot_vectors);
                IndexedDiagramUpdate.process(indexedDiagram, diagram, userUnits, number_display_formatting.NormalFormatting);

                equations.receiveProps(update.rules.equation_system);
                // Unlike on the bottom bending page, the pointer diagram is refreshed here, and
                // only on a redraw.
                horizontal_pointer_diagram_update(update.res.Map(e => diagram_transforms.apply(this.coord_transform, e)));

                // Only the limit positions are kept.
                var (limitPositions, values) = ChartVariableLimits.compute_positions_and_values(indexedDiagram.variable_ranges, userUnits);
                limitsCoordTransform = limitPositions;
            }
        }

        public void receiveProps(horizontal_pointer_results? update)
        {
            base.receiveProps(update);
        }
        /// <summary>
        /// Solver sub-problem results change nothing on this page.
        /// </summary>
        public override void receiveProps((SubProblem, EquationPartition)[] props, bool usingAbsoluteCoords)
        {
        }
	}
}

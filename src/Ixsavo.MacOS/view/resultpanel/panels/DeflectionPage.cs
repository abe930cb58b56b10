/*
 * Shows deflection. Each diagram update that carries an equation system passes it to the equations
 * view. The chart is rebuilt only when that system differs from the one the view already held and
 * both maximum shear and moment vectors are present. The rebuilt diagram is applied with normal
 * number formatting, and its variable limits' positions become limitsCoordTransform. Pointer
 * results go to the base page.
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

//Display of deflection diagram and its variables
namespace ixsavo.view.design.resultspanel.panels
{
    /// <summary>
    /// page for the chart and its variables
    /// </summary>
	class DeflectionPage : ChartPageWithEquations, ResultPage
	{
		protected override string title => "deflection";

		public override void create()
		{
			base.create();
		}

        public override void receiveProps(diagrams_update update)
        {
		    // Compared before the equations view is updated, so it sees the previous system; an
		    // update that repeats the same system leaves the chart as it is.
		    var initialized = equations.ranges == update.rules.equation_system;
		    if (update.rules.equation_system != null)
		    {
		        equations.receiveProps(update.rules.equation_system);
            }

            var new_diagram = 
                !initialized
                && update.max_int_stress_vec.max_SX != null
                && update.max_int_stress_vec.max_MX != null
                && update.rules.equation_system != null;
            if (new_diagram)
            {
                var userUnits = new LightweightUserUnitsFacade(DataPath.top_dir_path, DataPath.top_dir_path, Application.imperialSettings, Application.metricSettings);

                // The shear and moment vectors are passed both as the values and as their limits.
                var indexedDiagram = NewDiagram
                    .variable_name("deflection")
                    .deflection_diagram(
                        max_sx: update.max_int_stress_vec.max_SX,
                        limits: update.max_int_stress_vec.max_SX,
                        max_mx: update.max_int_stress_vec.max_MX,
                        limitm: update.max_int_stress_vec.max_MX,
                        eqSys: update.rules.equation_system);

                IndexedDiagramUpdate.process(indexedDiagram, diagram, userUnits, number_display_formatting.NormalFormatting);

                var (limitPositions, values) = ChartVariableLimits.compute_positions_and_values(indexedDiagram.variable_ranges, userUnits);
                limitsCoordTransform = limitPositions;
            }
        }

	    public void receiveProps(horizontal_pointer_results? update)
	    {
	        base.receiveProps(update);
	    }
	}
}

/*
 * Shows shear. Every diagram update goes to the equations view. The chart is rebuilt as a shear
 * diagram, named after the maximum shear vector, when the maximum shear and moment vectors and the
 * equation system are present and the update is not just a boundary-condition change. Whether or
 * not it is rebuilt, the pointer diagram is then refreshed from the update's results in the
 * chart's coordinates. Pointer results go to the base page.
 */
using jalrofen.shapes;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.geometry;
using jalrofen.util;
using jalrofen.view;
using jalrofen.view.input;
using ixsavo.model;
using ixsavo.model.beam;
using ixsavo.model.calculation;
using ixsavo.model.calculation.diagrams.new_diagram;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.problem;
using ixsavo.model.solver;
using ixsavo.util.geometry;
using ixsavo.view.design.controller;
using ixsavo.view.design.equations;
using ixsavo.log;
using ixsavo.view.scrollview;
using ixsavo.base_type;
using number_display_formatting = jalrofen.app.number_display_formatting;

namespace ixsavo.view.design.resultspanel.panels
{
    /// <summary>
    /// page for the chart and its variables
    /// </summary>
	class ShearPage : ChartPageWithEquations, ResultPage
	{
		protected override string title => "shear";

		public override void create()
		{
			base.create();
		}

		public override void receiveProps(diagrams_update update)
		{
			// Runs on every update, before the checks, so the equations view follows even updates
			// that leave the chart as it is.
			this.equations.receiveProps(update.rules.equation_system);

			//Don't reinitialize the diagrams if the new diagram is just the boundary conditions (as opposed to recompute the entire equation system)
			var isBoundaryConditionUpdate = update.equationSystemReplaced && update.res != null;
			// An update that replaced the equation system and carries results counts as a
			// boundary-condition change and never rebuilds the chart.
			var new_diagram = 
				isBoundaryConditionUpdate == false &&
				update.max_int_stress_vec.max_SX != null &&
				update.max_int_stress_vec.max_MX != null &&
				update.rules.equation_system != null;

			if (new_diagram)
			{
			    var userUnits = new LightweightUserUnitsFacade(DataPath.top_dir_path, DataPath.top_dir_path, Application.imperialSettings, Application.metricSettings);
            
                // The diagram is built with an exaggeration coefficient of 1.3.
                var indexedDiagram = NewDiagram
					.variable_name(update.max_int_stress_vec.max_SX.name)
					.shear_diagram(
                        sx: update.max_int_stress_vec.max_SX,
						limits: update.max_int_stress_vec.max_SX,
						mx: update.max_int_stress_vec.max_MX,
						limitm: update.max_int_stress_vec.max_MX,
                        eqSys: update.rules.equation_system,
                        exaggerationCoefficient: 1.3);

				IndexedDiagramUpdate.process(indexedDiagram, diagram, userUnits, number_display_formatting.NormalFormatting);
            }

		    // Runs whether or not the chart was rebuilt, mapping each result through the page's
		    // coord_transform.
		    horizontal_pointer_diagram_update(update.res.Map(e => diagram_transforms.apply(this.coord_transform, e)));
		}

        public void receiveProps(horizontal_pointer_results? update)
        {
            base.receiveProps(update);
        }
    }
}

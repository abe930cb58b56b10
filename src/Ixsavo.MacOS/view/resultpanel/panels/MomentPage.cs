/*
 * Shows bending moment. A diagram update with maximum moment and shear vectors and an equation
 * system rebuilds the chart as a moment diagram named max moment. It applies the diagram with
 * normal number formatting, updates the equations view and keeps the variable limits' positions as
 * limitsCoordTransform. An update missing any of the three changes nothing on the page. Pointer
 * results go to the base page.
 */
using jalrofen.base_type.ex;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.geometry;
using jalrofen.util;
using jalrofen.view;
using ixsavo.base_type;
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
using number_display_formatting = jalrofen.app.number_display_formatting;

namespace ixsavo.view.design.resultspanel.panels
{
    /// <summary>
    /// page for the chart and its variables
    /// </summary>
	class MomentPage : ChartPageWithEquations, ResultPage
	{
		protected override string title => "bending moment";

		public override void create()
		{
			base.create();
		}

        public override void receiveProps(diagrams_update update) {
            var new_diagram =
                update.max_int_stress_vec.max_MX != null &&
                update.max_int_stress_vec.max_SX != null &&
                update.rules.equation_system != null;
            if (new_diagram)
            {
                // The same shear and moment vectors serve as both the values and their limits.
                var indexedDiagram = NewDiagram
                    .variable_name("max moment")
                    .moment_diagram(
                        sx: update.max_int_stress_vec.max_SX,
                        limits: update.max_int_stress_vec.max_SX,
                        mx: update.max_int_stress_vec.max_MX,
                        limitm: update.max_int_stress_vec.max_MX,
                        eqSys: update.rules.equation_system);

                var userUnits = new LightweightUserUnitsFacade(DataPath.top_dir_path, DataPath.top_dir_path, Application.imperialSettings, Application.metricSettings);
                IndexedDiagramUpdate.process(indexedDiagram, diagram, userUnits, number_display_formatting.NormalFormatting);
                // The equations view is updated only when the chart is rebuilt, unlike the shear
                // page, which updates it on every diagram update.
                equations.receiveProps(update.rules.equation_system);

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

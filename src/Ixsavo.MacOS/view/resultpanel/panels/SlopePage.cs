/*
 * Shows slope. It rebuilds its chart as a slope diagram from the maximum shear vector and the
 * equation system and applies it with normal number formatting. It then updates the equations
 * view. Pointer results go to the base page.
 */
using jalrofen.view;
using ixsavo.model.calculation;
using ixsavo.view.design.controller;

namespace ixsavo.view.design.resultspanel.panels
{
    /// <summary>
    /// page for the chart and its variables
    /// </summary>
	class SlopePage : ChartPageWithEquations, ResultPage
	{
		protected override string title => "slope";

		public override void create()
		{
			base.create();
		}

        public override void receiveProps(diagrams_update update)
        {
            // Without either input the whole update is dropped, the equations view included.
            if (update.max_int_stress_vec.max_SX == null || update.rules.equation_system == null) return;
            var userUnits = new jalrofen.config.LightweightUserUnitsFacade(DataPath.top_dir_path, DataPath.top_dir_path, Application.imperialSettings, Application.metricSettings);
            var indexedDiagram = ixsavo.model.calculation.diagrams.new_diagram.NewDiagram.variable_name("slope").slope_diagram(update.max_int_stress_vec.max_SX, update.rules.equation_system);
            ixsavo.model.calculation.diagrams.new_diagram.IndexedDiagramUpdate.process(indexedDiagram, diagram, userUnits, jalrofen.app.number_display_formatting.NormalFormatting);
            equations.receiveProps(update.rules.equation_system);
        }

        public void receiveProps(horizontal_pointer_results? update)
        {
            base.receiveProps(update);
        }
	}
}

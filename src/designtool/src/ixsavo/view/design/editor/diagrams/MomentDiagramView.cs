/*
 * Moment card: shows the moment read at the horizontal ruler and checks it over all load
 * combinations with the residual-load-combination check.
 */
using jalrofen.drawing;
using jalrofen.view.util;
using limitstate;
using ixsavo.model.calculation;
using ixsavo.model.editor;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor.diagrams.components;

namespace ixsavo.view.design.editor
{
	class MomentDiagramView : DiagramViewWithLimits
	{
		protected override string resultsPageName => ResultsTabID.momentDiagram;

		protected override string caption => UIConstants.momentDiagramCaption;

		protected override string subcaption => UIConstants.momentDiagramSubcaption;

		protected override diagram_props props => diagram_props.bending;

		protected override jalrofen.numerics.MeasurementType measurementType => jalrofen.numerics.MeasurementType.Moment;

		public override void wireEvents()
		{
			base.wireEvents();
		}

		public override void unwireEvents()
		{
			base.unwireEvents();
		}

		protected override void receiveProps(horizontal_pointer_results? update)
		{
			// A missing reading reuses the last stored check with the empty point result.
			if(update == null) view.update(limitCheck, null, UIConstants.emptyPointResultUpdate);

			else {

				var results = update.some();

				// The controller evaluates the moment for a single span. The check is displayed
				// and then kept in limitCheck for later empty readings.
				var maybeLimitCheck = the_all_residual_load_combination_limit_check.test(designViewController.evaluateSingleSpanMomentDiagram(results.moment), load_combinations.all);

				view.update(maybeLimitCheck, null, new PlotShearResults {
					moment = results.moment
				});

				limitCheck = maybeLimitCheck;

			}
		}

		public MomentDiagramView()
		{
		}
	}
}

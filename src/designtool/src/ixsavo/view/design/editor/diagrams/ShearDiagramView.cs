/*
 * Shear force card: shows the shear read at the horizontal ruler and checks it over all load
 * combinations with the not-limits-exceeded check.
 */
using jalrofen.drawing;
using jalrofen.selectors.diagrams;
using jalrofen.util.testing;
using jalrofen.view.util;
using limitstate;
using ixsavo.model.calculation;
using ixsavo.model.editor;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor.diagrams.components;

namespace ixsavo.view.design.editor
{
	class ShearDiagramView : DiagramViewWithLimits
	{
		protected override string resultsPageName => ResultsTabID.shearDiagram;

		protected override string caption => UIConstants.shearDiagramCaption;

		protected override string subcaption => UIConstants.shearDiagramSubcaption;

		protected override diagram_props props => diagram_props.shear;

		protected override jalrofen.numerics.MeasurementType measurementType => jalrofen.numerics.MeasurementType.Force;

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

				// The controller evaluates the shear for a single span. The check is shown, then
				// kept in limitCheck for later empty readings.
				var maybeLimitCheck = the_not_limits_exceeded_load_combination_limit_check.test(designViewController.evaluateSingleSpanShearDiagram(results.shear), load_combinations.all);

				view.update(maybeLimitCheck, null, new PlotShearResults {
					shear = results.shear
				});

				limitCheck = maybeLimitCheck;

			}
		}

		public ShearDiagramView()
		{
		}
	}
}

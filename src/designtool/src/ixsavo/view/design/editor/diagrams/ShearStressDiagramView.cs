/*
 * Shear stress card: shows the shear reading at the horizontal ruler as a pressure and checks it
 * with the all-load-combinations check.
 */
using jalrofen.drawing;
using jalrofen.selectors.diagrams;
using jalrofen.view.util;
using limitstate;
using ixsavo.model.calculation;
using ixsavo.model.editor;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor.diagrams.components;

namespace ixsavo.view.design.editor
{
	class ShearStressDiagramView : DiagramViewWithLimits
	{
		protected override string resultsPageName => ResultsTabID.shearStressDiagram;

		protected override string caption => UIConstants.shearStressDiagramCaption;

		protected override string subcaption => UIConstants.shearStressDiagramSubcaption;

		protected override diagram_props props => diagram_props.shear;

		protected override jalrofen.numerics.MeasurementType measurementType => jalrofen.numerics.MeasurementType.Pressure;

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

				// The shear value feeds both the stress evaluation and the display. The check is
				// stored afterwards for later empty readings.
				var maybeLimitCheck = the_all_load_combinations_limit_check.test(designViewController.evaluateSingleSpanShearStress(results.shear), load_combinations.all);

				view.update(maybeLimitCheck, null, new PlotShearResults {
					shear = results.shear
				});

				limitCheck = maybeLimitCheck;

			}
		}

		public ShearStressDiagramView()
		{
		}
	}
}

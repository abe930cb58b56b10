/*
 * Bottom-fibre bending stress card: shows the stress read at the horizontal ruler, checks it
 * against the limits over all load combinations, and plots only the tangential-stress line.
 */
using jalrofen.drawing;
using jalrofen.selectors.diagrams;
using jalrofen.view.util;
using limitstate;
using ixsavo.model.calculation;
using ixsavo.model.diagrams;
using ixsavo.model.editor;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor.diagrams.components;

namespace ixsavo.view.design.editor
{
	class BottomBendingStressDiagramView : DiagramViewWithLimits
	{
		protected override string resultsPageName => ResultsTabID.bottomStressDiagram;

		protected override string caption => UIConstants.bottomBendingStressDiagramCaption;

		protected override string subcaption => UIConstants.bottomBendingStressDiagramSubcaption;

		protected override diagram_props props => diagram_props.bending;

		protected override jalrofen.numerics.MeasurementType measurementType => jalrofen.numerics.MeasurementType.Pressure;

		/// <summary>
		/// Takes the model's plot settings and sets their series list to the tangential-stress line
		/// alone before returning them.
		/// </summary>
		protected override PlotSettings settings {
			get {
				var r = designViewController.model.settings.plotSettings;

				r.seriesTypes = new PlotLineType[] {

					PlotLineType.tangentialStress

				};

				return r;
			}
		}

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
			// With no reading, the card keeps the last stored check and shows the empty point
			// result.
			if(update == null) view.update(limitCheck, null, UIConstants.emptyPointResultUpdate);

			else {

				var results = update.some();

				// The check is stored after display, so a later empty reading still shows it.
				var maybeLimitCheck = the_best_limit_check.test(designViewController.evaluateSingleSpanBendingStress(results.bendingStress), load_combinations.all);

				view.update(maybeLimitCheck, null, new PlotShearResults {
					bottomBendingStress = results.bendingStress
				});

				limitCheck = maybeLimitCheck;

			}
		}


		public BottomBendingStressDiagramView()
		{
		}
	}
}

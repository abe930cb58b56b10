/*
 * Top-fibre bending stress card: works like the bottom card but negates the ruler's bending stress
 * before checking and showing it. Only the tangential-stress line is plotted.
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
	class TopBendingStressDiagramView : DiagramViewWithLimits
	{
		protected override string resultsPageName => ResultsTabID.topStressDiagram;

		protected override string caption => UIConstants.topBendingStressDiagramCaption;

		protected override string subcaption => UIConstants.topBendingStressDiagramSubcaption;

		protected override diagram_props props => diagram_props.bending;

		protected override jalrofen.numerics.MeasurementType measurementType => jalrofen.numerics.MeasurementType.Pressure;

		/// <summary>
		/// Takes the model's plot settings and sets their series list to the tangential-stress line
		/// alone.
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
				results.bendingStress = -results.bendingStress; // the top fibre's: -M/S, as its curve

				// A reading of 12 is checked and shown as -12. The best check over all load
				// combinations is then kept for later empty readings.
				var maybeLimitCheck = the_best_limit_check.test(designViewController.evaluateSingleSpanBendingStress(results.bendingStress), load_combinations.all);

				view.update(maybeLimitCheck, null, new PlotShearResults {
					topBendingStress = results.bendingStress
				});

				limitCheck = maybeLimitCheck;

			}
		}

		public TopBendingStressDiagramView()
		{
		}
	}
}

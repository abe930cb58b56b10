/*
 * Slope card: shows the slope read at the horizontal ruler, with no measurement unit and no limit
 * check of its own.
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
	class SlopeDiagramView : DiagramViewWithLimits
	{
		protected override string resultsPageName => ResultsTabID.slopeDiagram;

		protected override string caption => UIConstants.slopeDiagramCaption;

		protected override string subcaption => UIConstants.slopeDiagramSubcaption;

		protected override diagram_props props => diagram_props.slope;

		protected override jalrofen.numerics.MeasurementType measurementType => jalrofen.numerics.MeasurementType.None;

		public override void wireEvents()
		{
			base.wireEvents();
		}

		public override void unwireEvents()
		{
			base.unwireEvents();
		}

		/// <summary>
		/// Both branches pass limitCheck as it stands. This class never sets it, so the card shows
		/// whatever check the field already holds.
		/// </summary>
		protected override void receiveProps(horizontal_pointer_results? update)
		{
			if(update == null) view.update(limitCheck, null, UIConstants.emptyPointResultUpdate);

			else {

				view.update(limitCheck, null, new PlotShearResults {
					slope = update.some().slope
				});

			}
		}

		public SlopeDiagramView()
		{
		}
	}
}

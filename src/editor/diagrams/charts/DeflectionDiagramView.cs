/*
 * A limit-checked diagram for deflection. It supplies the captions, the results page name, the
 * deflection kind and the Length measurement, and it builds its group helper around a
 * DeflectionDiagramUIView so the helper can report whether a second-direction overlay exists. It
 * redraws when that overlay flag changes or when the limit denominator is set. receiveProps
 * computes a limit check from the beam model and the pointer's deflection, then sends it with the
 * reading to the card.
 */
using Foundation;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;
using jalrofen.view.Constraints;
using ixsavo.model.calculation;
using ixsavo.model.cases;
using ixsavo.view.design.controller;
using ixsavo.view.design.diagrams;

namespace ixsavo.view.design.editor.diagrams.components
{
	// Composition class for the deflection diagram.
	internal partial class DeflectionDiagramView : DiagramViewWithLimits
	{
        #region Important Properties
        protected override string resultsPageName { get { return "deflection"; } }
        protected override string caption { get { return "Deflection"; } }
        /// <summary>
        /// The newline splits the card subcaption into two lines; the card painter replaces it with
        /// a space.
        /// </summary>
        protected override string subcaption { get { return "Y neg\nZ neg"; } }
        protected override diagram_props props { get { return diagram_props.deflection; } }
        protected override jalrofen.numerics.MeasurementType measurementType { get { return jalrofen.numerics.MeasurementType.Length; } }
		#endregion

		#region Style, Layout

		/// <summary>
		/// The cast below holds because the constructor gives the helper a DeflectionDiagramUIView.
		/// Wire and unwire must come in pairs, or the handler is added more than once.
		/// </summary>
		public override void wireEvents()
		{
			base.wireEvents();
			((DeflectionDiagramUIView)plot).onHasResultsForOverlayChanged += deflectionBase_onHasResultsForOverlayChanged;
		}

        public override void unwireEvents()
		{
			base.unwireEvents();
			((DeflectionDiagramUIView)plot).onHasResultsForOverlayChanged -= deflectionBase_onHasResultsForOverlayChanged;
		}

		#endregion

        #region Update Methods

		/// <summary>
		/// Only read in receiveProps, so a new limit affects limitCheck at the next pointer update;
		/// set_limit itself only redraws.
		/// </summary>
		decimal? _limitDenominator;

		/// <summary>The deflection limit L/denominator the diagram is checked against (none when null); redrawn.</summary>
		public void set_limit(decimal? value)
		{
			_limitDenominator = value;
			invalidate();
		}

		protected override void receiveProps(horizontal_pointer_results? update)
		{
			// No pointer results: the card gets empty point results and the last computed
			// limitCheck is kept.
			if(update == null) view.update(limitCheck, null, UIConstants.emptyPointResultUpdate);

			else {

				var results = update.some();

				// A missing design view controller passes a null beam model to the check.
				limitCheck = diagram_limit_checks.deflectionRatio(designViewController?.beamModel, results.deflection, _limitDenominator);

				// Only the deflection value is filled in, so the card shows only the deflection
				// line.
				view.update(limitCheck, null, new PlotShearResults {
					deflection = results.deflection
				});

			}
        }

		/// <summary>The overlay (the second direction's deflection) came or went: the diagram is redrawn.</summary>
		void deflectionBase_onHasResultsForOverlayChanged(bool hasResultsForOverlay)
		{
			invalidate();
		}

		public DeflectionDiagramView()
		{
			// Runs after the base constructor and replaces the group helper it made, so plot
			// resolves to the deflection plot.
			groupHelper = new PlotViewGroupHelper(new DeflectionDiagramUIView());
		}

        #endregion
	}
}

/*
 * Places a simple support's magnitude label and draws a SimpleIcon in a 16 by 20 box hanging below
 * the support point. The per-frame setReadOnlyProperties only refreshes the label values. The
 * anchor is the support's centre, leverArm beam-length units above the beam centre. A nonzero
 * value moves it by 0.6 of half the force label height. Two labels are stepped one row either side
 * of the anchor itself.
 */
using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common;
using beamer.common.render;
using beamer.model;
using ixsavo.model.design;
using ixsavo.view.render;
using ixsavo.view.beam.controller;
using ixsavo.view.beam.icons;
using ixsavo.view.beam.labelicon;

namespace ixsavo.view.beam.loads
{
	internal partial class SimpleSupportView : LoadView
	{
		public override void setReadOnlyProperties ()
		{
			setLabelValues();
		}
		
		public override void layoutMagnitudeLabels (IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			if (magnitudeLabel.HasValue) {
				
				BeamObjectLabelController magnitudeLabelController = this.magnitudeLabelController;
				results_label label = magnitudeLabel.Value;
				// Only a label of type FORCE may be dragged to a new place.
				magnitudeLabelController.supportsDragReposition = label.modelValueType == results_label.ModelValueType.FORCE;

				double labelAnchor = modelXToScreen(supportCenterX);
				double labelAnchorScreenY = (beamView.getScreenCenterY() - (beamView.renderSettings.SpacePerBeamLengthUnit * leverArm));
				if ( ! isEpsilonOrCloser(0, modelValue.value) )
				{
					// For example, screenForceLabelHeight 40 with a positive value adds 40 / 2 *
					// 0.6 = 12 to the anchor y.
					labelAnchorScreenY += ((0 <= modelValue.value) ? 1: -1) * (screenForceLabelHeight/2) * 0.6 ;
				}
				
				if (label.expectedLabelCount == 1)
				{
					magnitudeLabelController.LabelLayout = LabelLayout.getScreenCentered (
						labelAnchor,
						labelAnchorScreenY,
						0,
						0,
						true,
						nudgeDirectionUp:false
					);
					
					// A single label sits in row 0 and is not nudged upward.
					magnitudeLabelController.setInitialRowOffsetIndex(0, false);
					updateMagnitudeLabelIcon ();
					magnitudeLabelController.updateScreenPosition ();
					
				}
				else
				{
					// Here the step is one text row plus margins. It is applied to the anchor y
					// directly, with no separate midpoint.
					var ysomething1 =
						(RenderConstants.LabelEdgeMarginHeight) / 2 +
						RenderConstants.LabelInterRowMarginHeight +
						RenderConstants.DefaultFontHeightAtScreenScale1;
					
					if (label.isFirst) {
						
						magnitudeLabelController.LabelLayout =
							LabelLayout.getScreenCentered (labelAnchor,
							labelAnchorScreenY,
							ysomething1,
							0,
							allowDrift:true,
							nudgeDirectionUp:false
						);

						magnitudeLabelController.setInitialRowOffsetIndex (0, nudgeDirectionUp: false);
						updateMagnitudeLabelIcon ();

					} else {
						// The second label takes the negated step, nudges upward and sits in row
						// 1. Its origin is then moved by that step.
						ysomething1 *= -1;
						magnitudeLabelController.LabelLayout =
							LabelLayout.getScreenCentered (labelAnchor,
							labelAnchorScreenY,
							ysomething1,
							0,
							allowDrift:true,
							nudgeDirectionUp:true
						);
						magnitudeLabelController.setInitialRowOffsetIndex (1, nudgeDirectionUp: true);
						updateMagnitudeLabelIcon ();
						magnitudeLabelController.labelLayout =
							magnitudeLabelController.labelLayout.adjustOriginY (ysomething1, -ysomething1);

					}
					magnitudeLabelController.updateScreenPosition ();
					
				}
					
			} else {
				// With no magnitude label, the label is hidden.
				magnitudeLabelController.hidden = true;
			}
			
			// debug
			if (bendingResultsDebugLines != null) {
				// The debug length layout follows the magnitude label only while debug lines are
				// set.
				lengthLabelLayoutView.updateWithPrimaryLabelLayout (magnitudeLabelController.labelLayout);
				lengthLabelLayoutView.layout ();
			} else {
				lengthLabelLayoutView.updateWithPrimaryLabelLayout (null);
			}
			
		}

		// How the view draws: its icon in a box on the beam at its position; its label shows the value's unit.
		protected override string Label => Unit;

		public override rectangle renderRectangle => new rectangle(-8, 0, 16, 20);

		protected override IconRenderer icon => new SimpleIcon();

		protected override void renderInTouchRectangle(IGraphics g, Pen p)
		{
			drawIcon(g, p);
		}
	}
}

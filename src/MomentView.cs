/*
 * Places a moment's magnitude label and draws a MomentIcon in a 16 by 20 box centred vertically on
 * the beam point, with a MomentLabelIcon beside the label. The first label anchors at the icon's
 * left edge and any other at its right edge. These edges are the centre plus or minus half the
 * render width, in model units. The y anchor and the two-label stepping follow the hinge view's
 * scheme.
 */
using beamer.common;
using beamer.common.render;
using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.model.design;
using ixsavo.view.render;
using ixsavo.view.beam.controller;
using ixsavo.view.beam.icons;
using ixsavo.view.beam.labelicon;

namespace ixsavo.view.beam.loads
{
	internal partial class MomentView : LoadView
	{
		public override void layoutMagnitudeLabels (IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			if (magnitudeLabel.HasValue) {
				
				results_label label = magnitudeLabel.Value;
				// Only a label of type FORCE may be dragged to a new place.
				magnitudeLabelController.supportsDragReposition = label.modelValueType == results_label.ModelValueType.FORCE;

				// For example, with a render width of 16 and 40 screen units per model unit, half
				// the width is 0.2 model units. A moment at 5 then anchors its first label at
				// model x 4.8.
				var labelAnchor = (label.isFirst) ? modelXToScreen (supportLeftX) : modelXToScreen (supportRightX);
				var labelAnchorScreenY = (beamView.getScreenCenterY () - (beamView.renderSettings.SpacePerBeamLengthUnit * leverArm));
				// A value within 1e-9 of zero leaves the anchor at leverArm above the beam centre.
				// Otherwise the anchor moves half the moment height towards the value's sign.
				if (!isEpsilonOrCloser (0, modelValue.value)) {
					labelAnchorScreenY += ((0 <= modelValue.value) ? 1: -1) * (screenMomentHeight / 2);
				}
				// A single label is centred on the anchor with no row shift, in row 0.
				if (label.expectedLabelCount == 1) {
					magnitudeLabelController.LabelLayout =
						LabelLayout.getScreenCentered (labelAnchor,
							labelAnchorScreenY,
							0, 0,
							true,
							nudgeDirectionUp: false);
					magnitudeLabelController.setInitialRowOffsetIndex (0, nudgeDirectionUp: false);
					updateMagnitudeLabelIcon ();
					magnitudeLabelController.updateScreenPosition ();

				} else {
					
					// moving this to a point along the line
					// the theory is that it'll be easier to drag around
					var ysomething1 =
						(RenderConstants.LabelEdgeMarginHeight) / 2 +
						RenderConstants.LabelInterRowMarginHeight +
						RenderConstants.DefaultFontHeightAtScreenScale1;

					// The step is a text row plus margins. Both labels share a midpoint a quarter
					// font height below the anchor, less one step.
					var halfSteppingY = (ysomething1 + RenderConstants.LabelInterRowMarginHeight);
					var midpointY = labelAnchorScreenY + RenderConstants.DefaultFontHeightAtScreenScale1 / 4 - halfSteppingY;
					
					if (label.isFirst) {
						
						magnitudeLabelController.LabelLayout =
							LabelLayout.getScreenCentered (
							labelAnchor,
							midpointY,
							halfSteppingY,
							0,
							allowDrift:true,
							nudgeDirectionUp:false
						);

						magnitudeLabelController.setInitialRowOffsetIndex (0, nudgeDirectionUp: false);
						updateMagnitudeLabelIcon ();

					} else {
						// The second label takes the negated step, nudges upward and sits in row
						// 1. Its origin is then moved by that step.
						halfSteppingY *= -1;
						magnitudeLabelController.LabelLayout =
							LabelLayout.getScreenCentered (
							labelAnchor,
							midpointY,
							halfSteppingY,
							0,
							allowDrift:true,
							nudgeDirectionUp:true
						);
						magnitudeLabelController.setInitialRowOffsetIndex (1, nudgeDirectionUp: true);
						updateMagnitudeLabelIcon ();
						
						magnitudeLabelController.labelLayout =
							magnitudeLabelController.labelLayout.adjustOriginY (halfSteppingY, -halfSteppingY);

					}
					// Both two-label branches share this call to apply the layout on screen.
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

		/// <summary>
		/// The box spans y from -10 to 10, so the icon is centred on the beam point rather than
		/// hanging below it as the supports' boxes do.
		/// </summary>
		public override rectangle renderRectangle => new rectangle(-8, -10, 16, 20);

		protected override IconRenderer icon => new MomentIcon();

		/// <summary>
		/// The label shows a moment arc instead of the default force arrow.
		/// </summary>
		protected override LabelIcon labelIcon => new MomentLabelIcon();
		protected override void renderInTouchRectangle(IGraphics g, Pen p)
		{
			drawIcon(g, p);
		}
	}
}

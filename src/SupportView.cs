/*
 * Places a Gerber support's magnitude label and draws a GerberIcon in a 16 by 20 box hanging below
 * the support point. The anchor is moved sideways by the sign of the bound result at BindingIndex,
 * and vertically by the value's sign, then rounded to whole pixels. A force label grows its font
 * while dragged. Two labels are stepped one row either side of the anchor itself.
 */
using beamer.common;
using beamer.common.render;
using beamer.model;
using System;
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
	internal partial class GerberSupportView : LoadView
	{
		public override void layoutMagnitudeLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout) {
			
			if (magnitudeLabel.HasValue)
			{
				
				BeamObjectLabelController magnitudeLabelController = this.magnitudeLabelController;
				results_label label = magnitudeLabel.Value;
				// A FORCE label enlarges its text while dragged; any other type does not.
				magnitudeLabelController.increasesFontSizeWhileDragged = 
					label.modelValueType == results_label.ModelValueType.FORCE;
				
				double labelAnchor = modelXToScreen(supportCenterX);
				double labelAnchorScreenY = (beamView.getScreenCenterY() - (beamView.renderSettings.SpacePerBeamLengthUnit * leverArm)) ;
				
				// BoundForceIteration.results must hold an entry at BindingIndex, or this throws.
				// After showReaction, only index 0 exists.
				results_label res_label = this.BoundForceIteration.results[this.BindingIndex];
				// The anchor moves 3 model units right for a non-negative result and 3 left
				// otherwise.
				double tmp_x_pos = (res_label.modelValue.value) >= 0 ? this.supportCenterX + 3 : this.supportCenterX - 3;
				labelAnchor = this.modelXToScreen(tmp_x_pos);
				
				// the Math.Round call avoids a fraction of a pixel position for the label
				labelAnchor = Math.Round (labelAnchor);
					
				// Nonzero here means outside ±1e-12, a narrower band than the 1e-9 used elsewhere.
				// For example, a value of 5e-10 counts as nonzero here.
				if (-0.000000000001 > modelValue.value || modelValue.value > 0.000000000001)
				{

					labelAnchorScreenY += (((0 <= modelValue.value) ? 1: -1) * (screenForceLabelHeight/2));
					labelAnchorScreenY = Math.Round (labelAnchorScreenY);
				}
				else{
					// A value inside the band gives screenSign 1, so the anchor moves left by 4
					// beam-length units and up by 2 pixels.
					labelAnchor += 4 * beamView.renderSettings.SpacePerBeamLengthUnit * (-screenSign);
					labelAnchorScreenY -= 2;
					labelAnchorScreenY = Math.Round (labelAnchorScreenY);
				}
				labelAnchorScreenY = Math.Round (labelAnchorScreenY);
				
				if (label.expectedLabelCount == 1)
				{
					// A single label is centred on the anchor with no row shift.
					magnitudeLabelController.LabelLayout = LabelLayout.getScreenCentered (
						labelAnchor,
						labelAnchorScreenY,
						yShift1:0,
						yShift2:0,
						allowDrift:true,
						nudgeDirectionUp:false
					);
					
					updateMagnitudeLabelIcon ();
					magnitudeLabelController.updateScreenPosition ();
					
				}
				else
				{
					// The step is one text row plus margins. It is applied to the anchor y
					// directly, with no separate midpoint.
					double halfSteppingY = RenderConstants.LabelEdgeMarginHeight / 2 + RenderConstants.LabelInterRowMarginHeight + RenderConstants.DefaultFontHeightAtScreenScale1;
					
					if (label.isFirst) {
						
						magnitudeLabelController.LabelLayout =
							LabelLayout.getScreenCentered (labelAnchor,
							labelAnchorScreenY,
							halfSteppingY,
							0,
							allowDrift:true,
							nudgeDirectionUp:false
						);

						magnitudeLabelController.setInitialRowOffsetIndex (0, nudgeDirectionUp: false);
						updateMagnitudeLabelIcon ();

					} else {
						// The second label uses the negated step, nudges upward and sits in row 1.
						// Its origin is then moved by that step.
						halfSteppingY *= -1;
						magnitudeLabelController.LabelLayout =
							LabelLayout.getScreenCentered (labelAnchor,
							labelAnchorScreenY,
							halfSteppingY,
							0,
							allowDrift:true,
							nudgeDirectionUp:true
						);
						magnitudeLabelController.setInitialRowOffsetIndex (1, nudgeDirectionUp: true);
						updateMagnitudeLabelIcon ();
						magnitudeLabelController.labelLayout =
							magnitudeLabelController.labelLayout.adjustOriginY(halfSteppingY, -halfSteppingY);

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

		/// <summary>
		/// The box spans x from -8 to 8 about the support and y from 0 to 20 below the beam point.
		/// </summary>
		public override rectangle renderRectangle => new rectangle(-8, 0, 16, 20);

		protected override IconRenderer icon => new GerberIcon();

		protected override void renderInTouchRectangle(IGraphics g, Pen p)
		{
			drawIcon(g, p);
		}
	}
}

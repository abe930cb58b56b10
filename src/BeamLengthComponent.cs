/*
 * Draws a horizontal dimension line for the beam's length, with an editable length label placed 20
 * units below the line's midpoint. The layout method must run before anything shows: until then
 * isVisible is false, draw paints nothing and labelAt returns null. The layout method also records
 * half the label's measured text box, and labelAt uses that half size to hit-test points around
 * the label's centre.
 */
using System.Drawing;
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.view.screens;
using ixsavo.view.beam.controller;
using ixsavo.view.render;
using jalrofen.drawing.extensions;

namespace ixsavo.view.beam.length
{
	internal class BeamLengthComponent
	{
		readonly LineMarker beamLengthLine;
		readonly BeamLengthLabelController beamLengthLabelController;
		readonly BeamView _beamView;
		
		bool isVisible = false;

		public BeamLengthComponent(BeamView beamView) {
			this._beamView = beamView;

			beamLengthLine = new LineMarker();
			beamLengthLabelController = new BeamLengthLabelController() {
					beamView = beamView,
				};
		}
		
		public void layout (double x1, double x2, double y) {
			isVisible = true;
			beamLengthLine.start = new Vector (x1, y);
			beamLengthLine.finish = new Vector (x2, y);
			var lengthLineCenter = (x1 + x2) / 2;
			// The sample text "0000.00 ft" sets the box size, so the label box stays the same
			// whatever length is shown; the height adds the label row margin and line position.
			using (var graphicsFactory = _beamView.labelViewSpaceFromRenderToScreen("beam length off-beam nowhere")) {
				var textsize = 
					graphicsFactory.MeasureString("0000.00 ft").toVector().plusY(RenderConstants.LabelInterRowMarginHeight + RenderConstants.LabelAbsoluteLinePosition);
				beamLengthLabelController.getScreenCentered(x: lengthLineCenter, y: y + 20, scale: textsize/2);
				labelHalfSize = textsize/2;
			}
		}
		public void draw(IGraphics g) {
			if ( isVisible ) {
				g.setPenColor(colors.Black);
				// The line is drawn only within a rectangle from the origin to the size of the
				// current clip bounds.
				g.draw(beamLengthLine.inRect(new rectangle(Vector.Zero, g.getClipBounds().size)));
				beamLengthLabelController.draw(g);
			}
		}

		Vector labelHalfSize = Vector.Zero;

		// The length label, when the location is within its text about its centre (once laid out).
		public BeamLengthLabelController labelAt(Vector location)
		{
			var layout = beamLengthLabelController.LabelLayout;
			if (!isVisible || layout == null)
				return null;
			// For example, with the centre at (100, 50) and half size (30, 12), the point (125,
			// 55) gives d = (25, 5), which lies inside the box, so the controller is returned.
			var d = location - layout.center;
			return System.Math.Abs(d.x) <= labelHalfSize.x && System.Math.Abs(d.y) <= labelHalfSize.y ? beamLengthLabelController : null;
		}
	}
}

/*
 * Draws the spring support icon's marks inside a line-scale pair. A "-" is drawn at the right edge
 * (Size.x - 1) for a negative or null sign1, and at x 0 otherwise. An empty text is then drawn at
 * Location.y + 15 without a magnitude label, or + 8 with one, shifted 8 units left for a negative
 * sign.
 */
using System;
using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using System.Drawing;
using AppKit;
using ixsavo.view.render;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.icons
{
	/// <summary>
	/// Renders a spring support icon with its sign, at the given screen position, and scaled by screen scale
	/// </summary>
	internal class SpringIcon : LoadIconRenderer, IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			// A null sign1 fails the >= test, so it counts as negative.
			var screenSign = sign1 >= 0 ? 1 : -1;
			
			g.setLineScale(new Vector (0, 0), Size); // get rid of label scale

			var s = 1;

			var maxX = Size.getX() - s;

			g.setPenColor(Color.Black);
			if (screenSign < 0) {
				// Each text is drawn between a transform store and reset, so its drawing leaves
				// the transform unchanged.
				g.storeTransform();
				g.withColor(Color.Black, 255, () => {
					NativeDrawing.drawStringAtPoint("-", new PointF((float)maxX, (float)(4 + Location.getY() - 2)), g.nativeObject);
				});
				g.resetTransform();
			} else {
				g.storeTransform();
				g.withColor(Color.Black, 255, () => {
					NativeDrawing.drawStringAtPoint("-", new PointF(0, (float)(4 + Location.getY() - 2)), g.nativeObject);
				});
				g.resetTransform();
			}
			
			// The text's height depends only on whether the load has magnitude label text.
			if (String.IsNullOrEmpty(loadDelegate?.magnitudeRenderLabel)) {
				g.storeTransform();
				g.withColor(Color.Black, 255, () => {
					NativeDrawing.drawStringAtPoint(
						"",
						new PointF((float)(maxX - (screenSign < 0 ? 8 : 0)), (float)(0 + Location.getY() + 15)),
						g.nativeObject);
				});
				g.resetTransform();
			} else {
				g.storeTransform();
				g.withColor(Color.Black, 255, () => {
					NativeDrawing.drawStringAtPoint(
							"",
							new PointF((float)(maxX - (screenSign < 0 ? 8 : 0)), (float)(0 + Location.getY() + 8)),
							g.nativeObject);
				});
				g.resetTransform();
			}



			g.undoLineScale();
		}
	}
}

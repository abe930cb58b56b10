/*
 * Draws a hinge support icon inside a line-scale pair: a small circle, a state text next to it,
 * and a three-line bracket 16 units tall. The text is empty when the load has no magnitude label
 * text or the iteration is not bound. Otherwise a state string is chosen by BindingIndex.
 */
using System;
using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using System.Drawing;
using ixsavo.view.beam.labelicon;

namespace ixsavo.view.beam.icons
{
	/// <summary>
	/// Renders a hinge support icon with its state text, at the given screen position, and scaled by screen scale
	/// </summary>
	internal class HingeIcon : LoadIconRenderer, IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			var screenSign = sign1 >= 0 ? 1 : -1;

			var s = 3;
			float hs = 1f / 2;

			// maxX is 3 for a non-negative sign1 and Size.x - 3 otherwise. A null sign1 counts as
			// negative.
			var maxX = Size.getX() - s;
			if (screenSign > 0) {
				maxX = s;
			}

			g.setLineScale(new Vector (0, 0), Size); // get rid of label scale
			
			g.drawCircle(hs + maxX, 8 + Location.getY(), 3.0/2, new Pen(colors.Black, 0.5f));
			g.closeCircle();
			
			string[] states = {
				" X = 0",
				"RX = 0",
				"X Y = 0",
				" X    RZ = 0",
				"RX   RZ = 0",
				"RX Y   RZ = 0"
			};

			if (String.IsNullOrEmpty(loadDelegate?.magnitudeRenderLabel)) {
				g.storeTransform();
				g.withColor(Color.Black, 255, () => {
					ixsavo.view.render.NativeDrawing.drawStringAtPoint(
						"",
						new PointF((float)(hs + maxX), (float)(8 + Location.getY())),
						g.nativeObject);
				});
				g.resetTransform();
			} else {
				g.storeTransform();
				g.withColor(Color.Black, 255, () => {
					// An index past the table is clamped to its last entry. For example,
					// BindingIndex 7 with six states picks index 5.
					ixsavo.view.render.NativeDrawing.drawStringAtPoint(
						(IsBoundIteration) ? 
							states[BindingIndex < states.Length ? BindingIndex : states.Length - 1] ?? "" : "",
						new PointF((float)(hs + maxX), (float)(8 + Location.getY())),
						g.nativeObject);
				});
				g.resetTransform();
			}

			
			// The bracket runs from x = hs - 1 + maxX to hs + maxX along the top, down 16 units,
			// and back along the bottom.
			g.drawlineBetter(
				new Vector(hs - 1 + maxX, 0 + Location.getY()),
				new Vector(hs + maxX, 0 + Location.getY())
			);
			g.drawlineBetter(
				new Vector(hs - 1 + maxX, 0 + Location.getY()),
				new Vector(hs - 1 + maxX, 16 + Location.getY())
			);
			g.drawlineBetter(
				new Vector(hs - 1 + maxX, 16 + Location.getY()),
				new Vector(hs     + maxX, 16 + Location.getY())
			);
			
			
			g.undoLineScale();
		}
	}
}

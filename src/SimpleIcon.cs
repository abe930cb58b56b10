/*
 * Draws a simple support icon inside a line-scale pair: two short two-segment polylines 16 units
 * apart and two text labels above and below them. maxX is always Size.x - 3, whatever the sign.
 * The texts are empty unless the load has magnitude label text and the iteration is bound. In that
 * case BindingIndex below 2 gives "1.1" and "1.2", and any other index gives "2.1" and "2.2".
 */
using System;
using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using System.Drawing;

namespace ixsavo.view.beam.icons
{
	/// <summary>
	/// Renders a simple support icon with its result numbering, at the given screen position, and scaled by screen scale
	/// </summary>
	internal class SimpleIcon : LoadIconRenderer, IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			g.setLineScale(new Vector (0, 0), Size); // get rid of label scale

			g.setPenColor(Color.Black);
			
			var s = 3;
			float hs = 1f / 2;
			
			var maxX = Size.getX() - s;

			float[] hexMomentArrowCoefficients = new float [] {
				0, 0,
				1, 0,
				2, 0,
				2, 2
			};

			// Only the first three table points are joined. Scaled by 3 and shifted by -0.5, they
			// become x -0.5, 2.5 and 5.5. They are then offset by (maxX - 2, 1 + Location.y): with
			// Size.x 16, maxX is 13, so x becomes 10.5, 13.5 and 16.5.
			for (var i = 0; i < 2; i++) {
				g.drawlineBetter(
					new Vector(
						hexMomentArrowCoefficients[2*i    ]*s - hs,
						hexMomentArrowCoefficients[2*i + 1] * s - hs)
					+ new Vector(maxX - 2, 1 + Location.getY()),
					new Vector(
						hexMomentArrowCoefficients[2*i + 2]*s - hs,
						hexMomentArrowCoefficients[2*i + 3] * s - hs)
					+ new Vector(maxX - 2, 1 + Location.getY()));
			}

			// The same polyline is drawn 16 units lower, at Location.y + 17.
			for (var i = 0; i < 2; i++) {
				g.drawlineBetter(
					new Vector(
						hexMomentArrowCoefficients[2*i    ]*s - hs,
						hexMomentArrowCoefficients[2*i + 1] * s - hs)
					+ new Vector(maxX - 2, 17 + Location.getY()),
					new Vector(
						hexMomentArrowCoefficients[2*i + 2]*s - hs,
						hexMomentArrowCoefficients[2*i + 3] * s - hs)
					+ new Vector(maxX - 2, 17 + Location.getY()));
			}

			// Both branches store the transform before drawing text and reset it afterwards, so
			// the text does not shift later drawing.
			if (String.IsNullOrEmpty(loadDelegate?.magnitudeRenderLabel)) {
				g.storeTransform();
				g.withColor(Color.Black, 255, () => {
					ixsavo.view.render.NativeDrawing.drawStringAtPoint(
						"",
						new PointF((float)(maxX - 8), (float)(0 + Location.getY() - 8)),
						g.nativeObject);
					ixsavo.view.render.NativeDrawing.drawStringAtPoint(
						"",
						new PointF((float)(maxX - 8), (float)(0 + Location.getY() + 24)),
						g.nativeObject);
				});
				g.resetTransform();
			} else {
				g.storeTransform();
				g.withColor(Color.Black, 255, () => {
					// The texts are drawn 8 units left of maxX, 8 units above and 24 units below
					// Location.y.
					ixsavo.view.render.NativeDrawing.drawStringAtPoint(
						(IsBoundIteration) ?
							BindingIndex < 2 
								? "1.1" : "2.1" : "",
						new PointF((float)(maxX - 8), (float)(0 + Location.getY() - 8)),
						g.nativeObject);
					ixsavo.view.render.NativeDrawing.drawStringAtPoint(
						(IsBoundIteration) ?
							BindingIndex < 2 
								? "1.2" : "2.2" : "",
						new PointF((float)(maxX + 0 - 8), (float)(0 + Location.getY() + 24)),
						g.nativeObject);
				});
				g.resetTransform();
			}
			g.undoLineScale();
		}
	}
}

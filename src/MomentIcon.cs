/*
 * Draws a moment load icon as short line segments built from a coefficient table and two
 * rectangles, all placed relative to Location's y coordinate. Which side the shapes sit on depends
 * on the sign of sign1 times screenLoadHeight, and every line is drawn inside a
 * setLineScale/undoLineScale pair.
 */
using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using System.Drawing;
using ixsavo.view.beam.labelicon;

namespace ixsavo.view.beam.icons
{
	/// <summary>
	/// Renders a moment load icon at the given screen position, and scaled by screen scale
	/// </summary>
	internal class MomentIcon : LoadIconRenderer, IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			var offset1 = sign1 * screenLoadHeight;
			// A null sign1 makes offset1 null, the comparison false, and screenSign -1.
			var screenSign = offset1 >= 0 ? 1 : -1;

			float[] hexMomentArrowCoefficients = new float [] {
				.2f, 0,
				.4f, 0,
				.6f, 0,
				.7f, 0
			};

			var s = 3;
			float hs = 1f / 2;

			// With s = 3 and a Size x of 20, maxX is 17; a positive screenSign moves it to 3
			// instead.
			var maxX = Size.getX() - s;
			if (screenSign > 0) {
				maxX = s;
			}

			var shapePath = new Vector(maxX, 0 + Location.getY());

			// Must stay paired with undoLineScale at the end, after every draw call.
			g.setLineScale(new Vector (0, 0), Size); // get rid of label scale

			int len = hexMomentArrowCoefficients.Length / 2;

			// Joins consecutive coefficient pairs: with len 4 this draws three segments, each
			// point scaled by s and shifted by -hs, so (.2, 0) becomes (0.1, -0.5) before
			// shapePath is added.
			for (var i = 0; i < len - 1; i++) {
				g.drawlineBetter(
					new Vector(
						hexMomentArrowCoefficients[2*i    ]*s - hs,
						hexMomentArrowCoefficients[2*i + 1] * s - hs)
					+ shapePath,
					new Vector(
						hexMomentArrowCoefficients[2*i + 2]*s - hs,
						hexMomentArrowCoefficients[2*i + 3] * s - hs)
					+ shapePath);
			}

				g.drawlineBetter(
					new Vector(
						hexMomentArrowCoefficients[   0]*s - hs,
						hexMomentArrowCoefficients[ 1] * s - hs)
					+ shapePath,
					new Vector(
						hexMomentArrowCoefficients[ 2],
						hexMomentArrowCoefficients[ 3] * s - hs)
					+ shapePath);
					
				// Joins the last pair back to the first, shifted by s - hs (2.5) and not scaled:
				// (3.2, 2.5) to (2.7, 2.5) before shapePath.
				g.drawlineBetter(
					new Vector(
						s - hs + hexMomentArrowCoefficients[2*(len - 1) + 0],
						s - hs + hexMomentArrowCoefficients[2*(len - 1) + 1])
					+ shapePath,
					new Vector(
						s - hs + hexMomentArrowCoefficients[0],
						s - hs + hexMomentArrowCoefficients[1])
					+ shapePath);


				// square below the arrow
				g.drawlineBetter(
					new Vector(maxX+hs, 0 + Location.getY()),
					new Vector(s+hs, 0 + Location.getY())
				);
				// Vertical edge at x = s + hs (3.5), spanning 32 units down from Location's y.
				g.drawlineBetter(
					new Vector(s+hs, 0 + Location.getY()),
					new Vector(s+hs, 32 + Location.getY())
				);
				g.drawlineBetter(
					new Vector(s+hs, 32 + Location.getY()),
					new Vector(maxX+hs, 32 + Location.getY())
				);

				// top P
				g.drawlineBetter(
					new Vector(maxX+hs, 0 + Location.getY()),
					new Vector(s+hs, 0 + Location.getY())
				);
				// Same edge, only 16 units tall, so the line at 98 splits the 32-unit rectangle in
				// half.
				g.drawlineBetter(
					new Vector(s+hs, 0 + Location.getY()),
					new Vector(s+hs, 16 + Location.getY())
				);
				g.drawlineBetter(
					new Vector(s+hs, 16 + Location.getY()),
					new Vector(maxX+hs, 16 + Location.getY())
				);
			

			g.undoLineScale();
		}
	}
}

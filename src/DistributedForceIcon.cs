/*
 * Draws a distributed-force icon inside a setLineScale/undoLineScale pair. An arrow points up or
 * down depending on sign1 times screenLoadHeight. After it comes a short chain of segments from a
 * coefficient table, placed at one side of the icon box and at screenLoadHeight.
 */
using System;
using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common;
using beamer.common.render;
using System.Drawing;
using ixsavo.view.beam.labelicon;

namespace ixsavo.view.beam.icons
{
	/// <summary>
	/// Renders a load icon: a longitudinal arrow for a distributed force, at the given screen position, and scaled by screen scale
	/// </summary>
	internal class DistributedForceIcon : LoadIconRenderer, IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			var offset1 = sign1 * screenLoadHeight;

			g.setLineScale(new Vector(0, 0), Size); // get rid of label scale

			double mag = 1;
			// The angle starts at -90. An offset within 1e-9 of zero turns it to 90, and the sign
			// of mag then flips it. sign1 = 1 with height 10 gives -90; sign1 = -1 gives 90; a
			// null sign1 keeps mag = 1 and -90. An exact zero gives 0 degrees, since Math.Sign(0)
			// is 0.
			double leftDegrees = -90;

			if (offset1.HasValue) {
				mag = (offset1.Value);
				if (isEpsilonOrCloser(0, mag)) {
					leftDegrees = 90;
				}
			}
			leftDegrees *= Math.Sign(mag);

			float[] hexMomentArrowCoefficients = new float [] {
				.2f, 0,
				.4f, 0,
				.6f, 0,
				.7f, 0
			};
			draw_arrow_for_force(g,
				new Vector (Location.getX(), 0 + Location.getY()),
				Vector.fromDegrees(leftDegrees),
				Vector.fromDegrees(leftDegrees),
				screenScale,
				Location.getY(),
				new StretchMath(new Vector (), Vector.fromDegrees(leftDegrees), screenScale)
			);

			g.setPenColor(Color.Black);
			// A null sign1 fails the >= test, so it counts as negative. maxX is then 1 for a
			// non-negative sign and Size.x - 1 otherwise.
			var screenSign = sign1 >= 0 ? 1 : -1;
			g.setPenColor(Color.Black);
			var s = 1;
			float hs = 1f / 2;
			var maxX = Size.getX() - s;
			if (screenSign > 0) {
				maxX = s;
			}

			var shapePath = new Vector(maxX, screenLoadHeight);

			int len = hexMomentArrowCoefficients.Length / 2;

			// Earlier passes join consecutive coefficient points, scaled by s and shifted by -hs
			// and shapePath. The last pass closes the shape back to the first point and then runs
			// to shapePath itself. With s = 1, the points sit at x -0.3, -0.1, 0.1, 0.2 and y -0.5
			// relative to shapePath.
			for (var i = 0; i < len; i++) {
				if (i < len - 1) {
					g.drawlineBetter(
						new Vector(
							hexMomentArrowCoefficients[2*i]*s - hs,
							hexMomentArrowCoefficients[2*i + 1] * s - hs)
						+ shapePath,
						new Vector(
							hexMomentArrowCoefficients[2*i + 2]*s - hs,
							hexMomentArrowCoefficients[2*i + 3] * s - hs)
						+ shapePath);
					continue;
				}

				g.drawlineBetter(
							new Vector(
								hexMomentArrowCoefficients[2*i    ]*s - hs,
								hexMomentArrowCoefficients[2*i + 1] * s - hs)
							+ shapePath,
							new Vector(
								hexMomentArrowCoefficients[   0]*s - hs,
								hexMomentArrowCoefficients[ 1] * s - hs)
							+ shapePath);
				g.drawlineBetter(
							new Vector(
								hexMomentArrowCoefficients[   0]*s - hs,
								hexMomentArrowCoefficients[ 1] * s - hs)
							+ shapePath,
							new Vector(
								hexMomentArrowCoefficients[ 2],
								hexMomentArrowCoefficients[ 3] * s - hs)
							+ shapePath);

				g.drawlineBetter(
					new Vector(
						hexMomentArrowCoefficients[    2]*s - hs,
						hexMomentArrowCoefficients[    3] * s - hs)
					+ shapePath,
					new Vector(
						shapePath[0],
						shapePath[1]));
			}
			g.undoLineScale();
		}

		public DistributedForceIcon() {
		}
	}
}

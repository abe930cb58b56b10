using System;
using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using System.Drawing;

namespace ixsavo.view.beam.icons
{
	/// <summary>
	/// Renders a Gerber support icon at the given screen position, and scaled by screen scale
	/// </summary>
	internal class GerberIcon : LoadIconRenderer, IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			// Null when sign1 is null; then the arrow keeps -90 degrees.
			var offset1 = sign1 * screenLoadHeight;

			g.setLineScale(new Vector (0, 0), Size); // get rid of label scale

			double mag = 1;
			double leftDegrees = -90;
			if (offset1.HasValue) {
				mag = (offset1.Value);
				if (isEpsilonOrCloser(0, mag)) {
					leftDegrees = 90;
				}
			}
			// Worked: mag 5 gives -90 degrees and -5 gives 90. Exactly 0 gives 0 degrees, because
			// Math.Sign(0) is 0.
			leftDegrees *= Math.Sign(mag);
			draw_arrow_for_force(g,
				new Vector (Location.getX(), 0 + Location.getY()),
				Vector.fromDegrees(leftDegrees),
				Vector.fromDegrees(leftDegrees),
				screenScale,
				Location.getY());
			g.setPenColor(Color.Black);
			g.setPenColor(Color.Black);
			// A bar across the icon's full width, 3 high, at its origin.
			g.drawRectA(new Vector(0,0), new Vector(Size.getX(), 3));
			g.undoLineScale();
		}
	}
}

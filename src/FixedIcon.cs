using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using System.Drawing;

namespace ixsavo.view.beam.icons
{
	/// <summary>
	/// Renders a fixed support icon at the given screen position, and scaled by screen scale
	/// </summary>
	internal class FixedIcon : LoadIconRenderer, IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			g.setLineScale(new Vector (0, 0), Size); // get rid of label scale

			g.setPenColor(Color.Black);
			// A bar 3 wide and the icon's full height at the icon's origin; Location and the signs
			// are not used.
			g.drawRectA(new Vector(0,0), new Vector(3, Size.getY()));
			// Restores the scale set above, so the caller's frame is unchanged.
			g.undoLineScale();
		}
	}
}

/*
 * Draws a force icon as one arrow centred across the icon box. It points at -90 degrees for a
 * non-negative sign1 and at 90 otherwise, including null, in the pen's colour or black.
 */
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam.icons
{
	internal partial class ForceIcon : LoadIconRenderer, IconRenderer
	{
		public void draw(IGraphics g, Vector Location, Vector Size, double? sign1, double? sign2, double screenScale, Pen basePen, double screenLoadHeight, double screenBeamHalfThickness)
		{
			var direction = Vector.fromDegrees(sign1 >= 0 ? -90 : 90);
			g.setLineScale(new Vector (0, 0), Size); // get rid of label scale
			g.setPenColor(basePen?.Color ?? colors.Black);
			draw_arrow_for_force(g, new Vector (Size.getX() / 2, Location.getY()), direction, direction, screenScale, Location.getY());
			g.undoLineScale();
		}
	}
}

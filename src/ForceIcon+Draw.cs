using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam.icons
{
	/// <summary>
	/// Renders a point force icon: an arrow onto the load's position, up for a positive force, at the given screen position, and scaled by screen scale
	/// </summary>
	internal partial class ForceIcon : LoadIconRenderer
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

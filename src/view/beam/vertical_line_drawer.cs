using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam {
	// Draws a load's vertical line from the bottom of its icon down to the beam: punched out of what is behind, outlined.
	internal struct vertical_line_drawer {
		public color punch_out;
		public color outline_color;
		public color foreground_color;
		public double height_of_load_bottom;
		public double height_of_beam_bottom_maybe;

		public void draw(Vector point, IGraphics g) {
			g.DrawLine (new Pen (punch_out, 5), point.x, height_of_load_bottom, point.x, height_of_beam_bottom_maybe);
			g.DrawLine (new Pen (outline_color, 3), point.x, height_of_load_bottom, point.x, height_of_beam_bottom_maybe);
			g.DrawLine (new Pen (foreground_color, 1), point.x, height_of_load_bottom, point.x, height_of_beam_bottom_maybe);
		}
	}
}

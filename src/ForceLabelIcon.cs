using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using ixsavo.view.beam;
using ixsavo.view.beam.labelicon;
using ixsavo.model.design;

namespace ixsavo.view.beam.labelicon
{
	/// Renders a label icon consisting of an arrow for a force pointing to the left.
	/// The arrow's point is always at the current line location, and the arrow is always a fixed size, inscribed in the render bounds centered in a corner
	internal class ForceLabelIcon : LabelIcon
	{
		public void draw(IGraphics g, label_settings _settings, Vector location, Vector size, double screenSign) {
			g.setLineScale(new Vector (0, 0), size); // get rid of label scale
			var s = LabelIcon.sizeForSignage;
			// A positive screenSign starts the shaft at s; any other sign starts it at size.x − s,
			// and the shaft runs to x = s.
			var maxX = size.getX() - s;
			if (screenSign > 0) {
				maxX = s;
			}

			g.drawlineBetter(
				new Vector(maxX, (s / 2)),
				new Vector(s, (s / 2))
			);
			// The two head strokes meet at (s, s/2) and reach x = 1.5s − 3, spread s/3 above and
			// below.
			g.drawlineBetter(
				new Vector(s, (s / 2)),
				new Vector((s - 3) + (s / 2), (s / 2) - (s / 3))
			);

			g.drawlineBetter(
				new Vector(s, (s / 2)),
				new Vector((s - 3) + (s / 2), (s / 2) + (s / 3))
			);

			g.undoLineScale();
		}
	}
}

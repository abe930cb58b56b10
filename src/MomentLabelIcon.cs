using jalrofen;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using ixsavo.view.beam;
using ixsavo.view.beam.labelicon;
using ixsavo.model.design;

namespace ixsavo.view.beam.labelicon
{
	/// Renders a label icon consisting of an arrow for a moment.
	/// The arrow's point is always at the current line location, and the arrow is always a fixed size, inscribed in the render bounds centered in a corner
	internal class MomentLabelIcon : LabelIcon
	{
		public void draw(IGraphics g, label_settings _settings, Vector location, Vector size, double screenSign) {
			float[] hexMomentArrowCoefficients = new float [] {
				.2f, 0,
				.4f, 0,
				.6f, 0,
				.7f, 0
			};
			var len = hexMomentArrowCoefficients.Length/2;

			g.setLineScale(new Vector (0, 0), size); // get rid of label scale

			// With s = 1 the arc's x coefficients are used unscaled, from 0.2 to 0.7.
			var s = 1.0;
			var maxX = size.getX() - s;
			if (screenSign > 0) {
				maxX = s;
			}

			// Worked: size.x 10 and a negative sign give maxX 9 and shapePath (9, 4.5). A positive
			// sign gives (1, 0.5).
			var shapePath = new Vector(maxX, s/2*maxX);

			// Every y coefficient is 0, so the arc strokes lie on y = shapePath.y.
			for(var i = 0; i < len; i++) {
				
				if (i < len - 1) {
				g.drawlineBetter(
					new Vector(
						hexMomentArrowCoefficients[2*i    ],
						hexMomentArrowCoefficients[2*i + 1] * s/2*maxX) + shapePath,
					new Vector(
						hexMomentArrowCoefficients[2*i + 2],
						hexMomentArrowCoefficients[2*i + 3] * s/2*maxX) + shapePath);
					
					continue;
				}

				// The last pass strokes back between the first points instead of adding a segment.
				g.drawlineBetter(
					new Vector(
						hexMomentArrowCoefficients[   0],
						hexMomentArrowCoefficients[ 1] * s/2*maxX) + shapePath,
					new Vector(
						hexMomentArrowCoefficients[ 2],
						hexMomentArrowCoefficients[ 3] * s/2*maxX) + shapePath);
					
				g.drawlineBetter(
					new Vector(
						hexMomentArrowCoefficients[2*i    ],
						hexMomentArrowCoefficients[2*i + 1] * s/2*maxX) + shapePath,
					new Vector(
						hexMomentArrowCoefficients[2],
						hexMomentArrowCoefficients[3] * s/2*maxX) + shapePath);
						
				// Not shifted by shapePath. The head meets at (1, 0.5) and its tips reach x =
				// -1.5, 1/3 above and below.
				g.drawlineBetter(
					new Vector(maxX, (s / 2)),
					new Vector(s, (s / 2))
				);
				g.drawlineBetter(
					new Vector(s, (s / 2)),
					new Vector((s - 3) + (s / 2), (s / 2) - (s / 3))
				);

				g.drawlineBetter(
					new Vector(s, (s / 2)),
					new Vector((s - 3) + (s / 2), (s / 2) + (s / 3))
				);
			

			}
			g.undoLineScale();
		}
	}
}

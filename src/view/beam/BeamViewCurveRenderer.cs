using System;
using System.Linq;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;

namespace ixsavo.view.beam {
	// Draws the beam's bending curve over it: the deflections, spread evenly along the beam, the largest shown at twice its height.
	internal class BeamViewCurveRenderer {
		public static readonly BeamViewCurveRenderer shared = new BeamViewCurveRenderer ();

		public rendered_curve curveForBeam(APortableView view, Vector beam, double beamHeight, Vector deflections) {
			var values = deflections.asArray ();
			var largest = values.Length == 0 ? 0 : values.Max (v => Math.Abs (v));
			var scale = largest > 0 ? 2 * beamHeight / largest : 0;
			var length = beam.Magnitude;
			var points = values.Select ((v, i) => new point (values.Length < 2 ? 0 : i * length / (values.Length - 1), -v * scale)).ToArray ();
			return new rendered_curve (points);
		}

		// The curve's points, from the beam's left end.
		internal class rendered_curve {
			readonly point[] points;

			public rendered_curve(point[] points) {
				this.points = points;
			}

			public void draw(Vector at, IGraphics g) {
				if (points.Length < 2)
					return;
				g.DrawLines (new Pen (colors.Black, 1), points.Select (p => new point (p.X + at.x, p.Y + at.y)).ToArray ());
			}
		}
	}
}

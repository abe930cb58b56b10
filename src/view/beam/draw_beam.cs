/*
 * Draws the beam as a grey filled, black outlined rectangle of beam_length by beam_height, both
 * times scale, from point plus ends_, turned to d_'s angle and centred on that axis.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.model.render;

namespace ixsavo.view.beam {
	// Draws the beam: a bar of its screen length and height from its left end, along its direction.
	internal struct draw_beam {
		public (rasterized_path[], (point, point)[])? r_;
		public IG graphics_factory;
		public Vector ends_;
		public Vector d_;
		public double beam_length;
		public double beam_height;
		public bool beam_weight;
		public double scale;
		public beam_view_style style;

		public void draw(Vector point, IGraphics g) {
			var left = point + ends_;
			// Dark grey only when the style is beamWeight and beam_weight is true; otherwise light
			// grey.
			var fill = style == beam_view_style.beamWeight && beam_weight ? new color (150, 150, 150) : new color (210, 210, 210);
			g.StoreTransform ();
			g.TranslateTransform (left.x, left.y);
			// A null d_ leaves the beam level.
			g.RotateTransform (d_ == null ? 0 : d_.Angle);
			g.FillRectangle (new SolidBrush (fill), 0, -beam_height * scale / 2, beam_length * scale, beam_height * scale);
			g.DrawRectangle (new Pen (colors.Black, 1), 0, -beam_height * scale / 2, beam_length * scale, beam_height * scale);
			g.ResetTransform ();
		}
	}
}

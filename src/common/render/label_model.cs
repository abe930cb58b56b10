/*
 * Paints a label as a rounded box centred on its adjusted centre: padding, left text, a
 * cursor-wide gap, then right text. Sizes are re-measured on every read.
 */
using System;
using jalrofen.drawing;
using jalrofen.vectors;

namespace beamer.common.render {
	/// <summary>
	/// An on-beam label as drawn: its left text (the value), the editing cursor and its right part (the units),
	/// on the label's background, centred on the label's location.
	/// </summary>
	internal class label_model {
		readonly label_render_info info;
		public string glyphTextLeft;
		public string glyphTextRight;
		public string graphemeLeft;
		public string graphemeRight;
		public bool cursorDisplayState;
		public double cursorWidth;
		public double rightPartWidth;

		public label_model(label_render_info info) {
			this.info = info;
		}

		/// <summary>
		/// With no glyph text the label's own text shows; the grapheme prefix is added before
		/// either.
		/// </summary>
		public string leftText => (graphemeLeft ?? "") + (glyphTextLeft ?? info.text ?? "");
		public string rightText => (glyphTextRight ?? "") + (graphemeRight ?? "");
		double leftWidth => GraphicsShorthands.measureText(leftText, info.spec.Font).x;
		/// <summary>
		/// Never narrower than rightPartWidth, so the right part can hold a fixed width as its text
		/// changes.
		/// </summary>
		double rightWidth => Math.Max(rightPartWidth, GraphicsShorthands.measureText(rightText, info.spec.Font).x);

		public double width => 2 * info.spec.PaddingX + leftWidth + cursorWidth + rightWidth;
		/// <summary>
		/// Height measures a single "0", so it does not change with the text shown.
		/// </summary>
		public double height => 2 * info.spec.PaddingY + GraphicsShorthands.measureText("0", info.spec.Font).y;

		public void draw(IGraphics g) {
			var spec = info.spec;
			var topLeft = info.adjustedCenter - new Vector(width / 2, height / 2);
			if (spec.Background != null)
				g.FillRoundedRectangle(spec.Background, topLeft.x, topLeft.y, width, height, spec.cornerRadius);
			if (spec.Border != null)
				g.DrawRoundedRectangle(spec.Border, topLeft.x, topLeft.y, width, height, spec.cornerRadius);
			// A label colour with zero alpha falls back to the spec's foreground.
			var brush = new SolidBrush(info.color.A != 0 ? info.color : spec.Foreground);
			var font = spec.Font ?? new Font(jalrofen.app.Platform.Current?.IG?.FontFamily, 12);
			var x = topLeft.x + spec.PaddingX;
			var y = topLeft.y + spec.PaddingY;
			g.DrawString(leftText, font, brush, x, y);
			x += leftWidth;
			if (cursorDisplayState)
				g.FillRectangle(brush, x + cursorWidth / 2 - 0.5, y, 1, height - 2 * spec.PaddingY);
			g.DrawString(rightText, font, brush, x + cursorWidth, y);
		}
	}
}

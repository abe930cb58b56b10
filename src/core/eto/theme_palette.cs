/*
 * A theme's palette, holding its main colour as a palette_color.
 */
using jalrofen.drawing;

namespace jalrofen.core.config
{
	struct theme_palette
	{
		public theme_palette(color main) { this.main = new palette_color(main); }
		public palette_color main { get; }
	}
}

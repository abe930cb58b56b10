using jalrofen.drawing;

namespace jalrofen.core.config
{
	// The palettes the load editor (LoadEditView) colours its controls with: the accent, and the colour that
	// stands out against it (the background's).
	partial struct theme
	{
		public theme_palette primaryPalette => new theme_palette(accentColor);
		public theme_palette contrastorPalette => new theme_palette(bg);
	}

	struct theme_palette
	{
		public theme_palette(color main) { this.main = new palette_color(main); }
		public palette_color main { get; }
	}

	/// <summary>A palette's colour: id is the colour the controls take.</summary>
	struct palette_color
	{
		public palette_color(color id) { this.id = id; }
		public color id { get; }
		public static implicit operator color(palette_color c) => c.id;
	}
}

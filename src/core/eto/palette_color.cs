using jalrofen.drawing;

namespace jalrofen.core.config
{
	/// <summary>A palette's colour: id is the colour the controls take.</summary>
	struct palette_color
	{
		public palette_color(color id) { this.id = id; }
		public color id { get; }
		public static implicit operator color(palette_color c) => c.id;
	}
}

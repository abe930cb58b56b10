using jalrofen.drawing;
using jalrofen.config;

namespace jalrofen.core.config
{
	// What the design cards' labels and numeric fields are styled with (BracingCard).
	partial struct theme
	{
		/// <summary>The style of a card's labels.</summary>
		public stylesheet label_style1 { get; set; }

		/// <summary>The font of a card's body text and numeric fields.</summary>
		public Font body_text_style { get; set; }

		/// <summary>The colors of a card's numeric fields.</summary>
		public stylesheet numeric_text_field_color_scheme1 { get; set; }
	}
}

using jalrofen.drawing;
using jalrofen.config;

namespace jalrofen.core.config
{
	// What the design cards' labels and numeric fields are styled with (BracingCard, MaterialCardView).
	partial struct theme
	{
		/// <summary>The style of a card's labels.</summary>
		public stylesheet label_style1 { get; set; }

		/// <summary>The font of a card's body text and numeric fields.</summary>
		public Font body_text_style { get; set; }

		/// <summary>The colors of a card's numeric fields.</summary>
		public stylesheet numeric_text_field_color_scheme1 { get; set; }

		/// <summary>The font of an editable card's labels (the limits card).</summary>
		public Font editableFont { get; set; }

		/// <summary>The style of the material card's labels and inputs.</summary>
		public stylesheet puckUI { get; set; }

		/// <summary>The style of a label that asks for attention (an overridden strength, in career mode).</summary>
		public stylesheet careerAttention { get; set; }

		/// <summary>The color of the material card's icons and separators.</summary>
		public color PuckColor { get; set; }

		public color puckColor() => PuckColor;

		/// <summary>The colors of an enabled control: this theme's.</summary>
		public theme enabledColors() => this;
	}
}

using jalrofen.drawing;

namespace jalrofen.core.config
{
	/// <summary>The app's colour schemes (the material library, its cells and headers, the shape summary).</summary>
	static class Themes
	{
		/// <summary>The light scheme: white panels, a selected row tinted blue, dark text, a selected button blue.</summary>
		public static theme ColorSchemeDefault => new theme {
			bg = colors.White,
			bgActive = colors.AliceBlue,
			textColor = colors.Black,
			accentColor = colors.DodgerBlue,
			iconColor = colors.DimGray,
			PuckColor = colors.DimGray, // the material card's icons (its buttons' captions) and separators, as the other icons
			body_text_style = new Font("", 13),
			// A selected button in the accent with the background's colour on it (as the number format's chosen notation), a pressed one grey.
			selected = new sub_theme { background = colors.DodgerBlue, foreground = colors.White },
			highlighted = new sub_theme { background = colors.LightGray, foreground = colors.Black },
		};
	}
}

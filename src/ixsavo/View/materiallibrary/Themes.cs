using jalrofen.drawing;

namespace jalrofen.core.config
{
	/// <summary>The app's colour schemes (the material library, its cells and headers, the shape summary).</summary>
	static class Themes
	{
		/// <summary>The light scheme: white panels, a selected row tinted blue, dark text.</summary>
		public static theme ColorSchemeDefault => new theme {
			bg = colors.White,
			bgActive = colors.AliceBlue,
			textColor = colors.Black,
			accentColor = colors.DodgerBlue,
			iconColor = colors.DimGray,
			body_text_style = new Font("", 13),
		};
	}
}

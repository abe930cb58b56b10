namespace jalrofen.app
{
	/// <summary>The running application as its portable screens see it: the fonts they are drawn in.</summary>
	class PortableApplication
	{
		static readonly PortableApplication s_instance = new PortableApplication();

		public static PortableApplication instance() => s_instance;

		public font_manager fontManager { get; } = new font_manager();

		/// <summary>The font families the platform draws text in.</summary>
		public class font_manager
		{
			public string regularFontName => Platform.Current?.IG?.FontFamily;
		}
	}
}

using jalrofen.core.config;

namespace jalrofen.view.controls
{
	/// <summary>The app's one shared instance: the theme the design cards (bracing, beam and situation cells) style themselves with.</summary>
	class Singleton
	{
		public static readonly Singleton inst = new Singleton();

		public theme ixsavoTheme { get; set; } = Themes.ColorSchemeDefault;
	}
}

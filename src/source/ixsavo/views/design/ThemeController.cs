using jalrofen.core.config;

namespace ixsavo.view.design
{
	/// <summary>The design screen's theme: the app's current one.</summary>
	class ThemeController
	{
		public static ThemeController instance { get; } = new ThemeController();
		public theme currentTheme => jalrofen.view.controls.Singleton.inst.ixsavoTheme;
	}
}

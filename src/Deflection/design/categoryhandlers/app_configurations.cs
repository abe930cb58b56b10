using jalrofen.core.config;

namespace ixsavo.view.design.materialcard
{
	class app_configurations
	{
		/// <summary>The theme the app's cards are styled with.</summary>
		public strict<theme> themeConfiguration => new strict<theme>(jalrofen.view.controls.Singleton.inst.ixsavoTheme);

		/// <summary>Career mode (the paid tier's attention styling) is on only with the paid tier.</summary>
		public bool isCareerModeEnabled() => jalrofen.app.App.shared?.isPlus ?? false;
	}
}

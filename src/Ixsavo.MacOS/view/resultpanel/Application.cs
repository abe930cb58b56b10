using System;
using jalrofen.app;

namespace ixsavo.view.design.resultspanel
{
	/// <summary>The app's unit controllers, as the result pages reach them: the user's unit settings, by the kind of lengths
	/// the user chose (the other one is null; both are null without an app).</summary>
	static class Application
	{
		/// <summary>
		/// Read afresh on each access, so a change of app or settings shows at once.
		/// </summary>
		static UserSettings settings => App.Current?.UserSettings;
		public static UserSettings imperialSettings => settings is { preferMetricLength: false } s ? s : null;
		public static UserSettings metricSettings => settings is { preferMetricLength: true } s ? s : null;
	}
}

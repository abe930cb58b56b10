using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ixsavo.view.settings
{
	/// <summary>On the Mac the settings are a screen of the main window, never a dialog.</summary>
	static class jalrofenApp
	{
		public static bool IsDialog => false;

		/// <summary>The user's context (units, notation, preferences) the app keeps.</summary>
		public static jalrofen.app.user_context userContext => jalrofen.app.App.Current.mobileApp.userContext;

		/// <summary>Where the designs, their sections and units are stored.</summary>
		public static jalrofen.app.PersistenceService persistenceService => jalrofen.app.PersistenceService.Default;
	}
}

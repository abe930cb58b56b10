using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace jalrofen.app
{
	/// <summary>On the Mac the settings are a screen of the main window, never a dialog.</summary>
	static class jalrofenApp
	{
		public static bool IsDialog => false;

		/// <summary>The user's context (units, notation, preferences) the app keeps.</summary>
		public static user_context userContext => App.Current.mobileApp.userContext;

		/// <summary>Where the designs, their sections and units are stored.</summary>
		public static PersistenceService persistenceService => PersistenceService.Default;
	}
}

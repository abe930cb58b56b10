using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace jalrofen.app
{
	/// <summary>On the Mac the settings are a screen of the main window, never a dialog.</summary>
	class jalrofenApp
	{
		static readonly jalrofenApp s_instance = new jalrofenApp();

		/// <summary>The running app.</summary>
		public static jalrofenApp instance() => s_instance;

		/// <summary>The screen the app moves on to: it opens now.</summary>
		public global::ixsavo.view.home.ProtoFileActivity nextActivity { set { value.start(userContext); } }

		public static bool IsDialog => false;

		/// <summary>The user's context (units, notation, preferences) the app keeps.</summary>
		public static user_context userContext => App.Current.mobileApp.userContext;

		/// <summary>Where the designs, their sections and units are stored.</summary>
		public static PersistenceService persistenceService => PersistenceService.Default;
	}
}

using jalrofen.app;

namespace ixsavo.controller
{
	/// <summary>
	/// The app's services as the screens reach them.
	/// </summary>
	internal static class DeflectionController
	{
		/// <summary>Where the user's designs, sections and settings are stored.</summary>
		public static PersistenceService persistenceService() => PersistenceService.Default;
	}
}

using System;
using jalrofen.app;

namespace ixsavo.view.design.resultspanel
{
	/// <summary>Where the app keeps its files (the settings it stores among them); null without a platform.</summary>
	static class DataPath
	{
		/// <summary>
		/// Read again on every access; nothing is cached here.
		/// </summary>
		public static string top_dir_path => Platform.Current?.configuration.appDataPath;
	}
}

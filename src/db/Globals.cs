/*
 * Builds the cache folder path from the user's profile folder; nothing here creates the folder.
 */
using System;
using System.IO;

namespace beamer.common.Constants {
	internal static class Globals {
		/// <summary>The program's cache folder (~/Library/Caches/Deflection).</summary>
		public static string deflectionCachePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Library", "Caches", "Deflection");
	}
}

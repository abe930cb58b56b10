/*
 * Names the running operating system from System.OperatingSystem checks.
 */
namespace jalrofen.desktop {
	/// <summary>The operating system the program runs on.</summary>
	static class os {
		public enum platform { macOS, iOS, Android, Windows, Linux }

		/// <summary>
		/// Checked in this order; anything not iOS, Android, Windows or Linux counts as macOS.
		/// </summary>
		public static platform runtimePlatform =>
			System.OperatingSystem.IsIOS() ? platform.iOS :
			System.OperatingSystem.IsAndroid() ? platform.Android :
			System.OperatingSystem.IsWindows() ? platform.Windows :
			System.OperatingSystem.IsLinux() ? platform.Linux : platform.macOS;
	}
}

/*
 * Sets up the macOS platform. init builds an OsxPlatform, whose constructor creates the system,
 * graphics, device, UI framework and analytics services and a configuration rooted in the user's
 * Application Support folder. init then adds the product and the bundle's version and publishes
 * the instance as Platform.Current.
 */
using System.IO;
using System.Runtime.CompilerServices;
using AppKit;
using Foundation;
using jalrofen.app;
using jalrofen.core.app;
using jalrofen.drawing;
using jalrofen.log;
using jalrofen.system;
using jalrofen.view;

namespace jalrofen.core.osx.app
{
	class OsxPlatform : Platform
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static public void init(IxtaroProduct productInfo)
		{
			var platform = new OsxPlatform();
			platform.product = productInfo;
			platform.productVersion = mainBundleVersion;
			// Current is assigned only after product and version are set, so anything that reads
			// Current finds both already filled in.
			Current = platform;
		}

		/// <summary>
		/// Read from the main bundle's CFBundleShortVersionString entry; the ?. makes it null when
		/// that key is absent.
		/// </summary>
		static string mainBundleVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => NSBundle.MainBundle.ObjectForInfoDictionary("CFBundleShortVersionString")?.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OsxPlatform()
		{
			IS = new OsxSystemService();
			// IG must be set here because the configuration below reads its font families.
			IG = OsxIGService.Current;
			Device = new OsxUIDevice();
			UIFramework = jalrofen.view.UIFramework.Current;
			UIFramework.init();
			thirdPartyAnalytics = new OsxThirdPartyAnalytics();
			thirdPartyAnalytics.init();
			// Takes the first user-domain Application Support URL; an empty result would throw
			// here.
			var applicationSupport = NSFileManager.DefaultManager.GetUrls(NSSearchPathDirectory.ApplicationSupportDirectory, NSSearchPathDomain.User)[0].Path;
			var appDataPath = Path.Combine(applicationSupport, "Ixsavo");
			// The data folder is Ixsavo inside that URL's path, and the prefix appends a separator
			// so file names join directly; 1000 / 60 is integer division, giving 16 ms per frame.
			configuration = new platform_configuration
			{
				appDataPath = appDataPath,
				persistencePathPrefix = appDataPath + Path.DirectorySeparatorChar,
				fontFamily = IG.FontFamily,
				fontFamilyBold = IG.FontFamilyBold,
				XSmallFontSize = (float)NSFont.SmallSystemFontSize,
				LargeFontSize = (float)NSFont.SystemFontSize,
				XLargeFontSize = 17f,
				millisecondsPerFrame = 1000 / 60,
				supportsDarkMode = true,
			};
		}

		/// <summary>
		/// Get-only, so only the constructor can assign it.
		/// </summary>
		public override platform_configuration configuration
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}

/*
 * Opens links on macOS. Each method moves to the main thread and asks the shared workspace to open
 * a URL: a plain string, a link's own URL, or the store URL that the link computes.
 */
using AppKit;
using jalrofen.view;

namespace ixsavo.view.applinking {
	internal class AppLaunchingService {
		public void openLink(string url) {
			NSApplication.SharedApplication.InvokeOnMainThread(() => {
				NSWorkspace.SharedWorkspace.OpenUrl(Foundation.NSUrl.FromString(url));
			});
		}
		public void launchApp(AppToAppLink link) {
			NSApplication.SharedApplication.InvokeOnMainThread(() => {
				NSWorkspace.SharedWorkspace.OpenUrl(Foundation.NSUrl.FromString(link.url_));
			});
		}
		
		public void launchAppStore(AppToAppLink link) {
			NSApplication.SharedApplication.InvokeOnMainThread(() => {
				var url = link.appStoreURL();
				NSWorkspace.SharedWorkspace.OpenUrl(Foundation.NSUrl.FromString(url));
			});
		}
	}
}

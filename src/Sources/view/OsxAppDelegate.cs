using System.Runtime.CompilerServices;
using AppKit;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view {
    /// <summary>
    /// Stands for ixsavo.osx.app.OsxAppDelegate.scheduleNotifications until the app delegate has it;
    /// then this file goes and NativeOsxView.cs takes `using ixsavo.osx.app;`.
    /// </summary>
    internal static class OsxAppDelegate {
        static bool scheduled;

        /// <summary>Delivers, once on the main thread after the current layout, the changes views reported to their parents.</summary>
        [MethodImpl(_mi.NoInlining)]
        public static void scheduleNotifications() {
            if (scheduled)
                return;
            scheduled = true;
            NSApplication.SharedApplication.BeginInvokeOnMainThread(() => {
                scheduled = false;
                NativeOsxView.deliverNotifications();
            });
        }
    }
}

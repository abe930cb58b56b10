using Foundation;
using AppKit;
using ixsavo.osx.view;
using System.Runtime.CompilerServices;

namespace ixsavo.osx.app {
	[Register("AppDelegate")]
	public class OsxAppDelegate : NSApplicationDelegate {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DidFinishLaunching(NSNotification notification) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void load(CustomNavigationController navigationController) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WillTerminate(NSNotification notification) {
        }
    }
}

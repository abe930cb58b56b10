/*
 * A window whose content view controller is read as a CustomNavigationController; key presses go
 * unchanged to the base handling.
 */
using AppKit;
using System.Runtime.CompilerServices;

namespace ixsavo.osx.view {
    class CustomWindow : NSWindow {
        CustomNavigationController navigationController {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((CustomNavigationController)ContentViewController);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void KeyDown(NSEvent theEvent) {
            base.KeyDown(theEvent);
        }
    }
}

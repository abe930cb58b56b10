using AppKit;
using Foundation;

namespace ixsavo.view.home
{
    // The modifier keys held with the last click a view was given, and whether they ask for a selection to be added to
    // (shift or command), as NSApplication.CheckForModifiers.
    static class NSApplicationModifiers
    {
        public static NSEventModifierMask lastClickModifiers;

        extension(NSApplication)
        {
            public static bool CheckForModifiers(NSObject _sender) =>
                (lastClickModifiers & (NSEventModifierMask.ShiftKeyMask | NSEventModifierMask.CommandKeyMask)) != 0;
        }
    }
}

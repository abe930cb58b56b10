/*
 * Acts as the container for CustomNavigationController and sets every subview's frame to its own
 * frame on each layout pass. addBelow inserts a view beneath another in the subview order.
 */
using jalrofen.view;
using AppKit;
using System.Runtime.CompilerServices;
using CoreGraphics;

namespace ixsavo.osx.view {
    sealed class CustomNavigationControllerView : NativeOsxView {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CustomNavigationControllerView() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Layout() {
            base.Layout();
            // Runs after base.Layout and overwrites each child's frame, including the off-screen
            // frame that CustomNavigationController gives new views.
            foreach (var v in Subviews)
                layoutSubview(v);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawRect(CGRect dirtyRect) {
            base.DrawRect(dirtyRect);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void layoutSubview(NSView v) {
            v.Frame = Frame;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void addBelow(NSView view, NSView other) {
            base.AddSubview(view, NSWindowOrderingMode.Below, other);
        }
    }
}

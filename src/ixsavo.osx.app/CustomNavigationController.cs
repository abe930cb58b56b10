/*
 * Shows one child controller at a time from a stack. setController replaces the top entry, push
 * slides a new child in over a quarter second and drops the previous view when the animation ends,
 * and pop shows the entry below again. Its view is a CustomNavigationControllerView, which sizes
 * every subview to its own frame on layout.
 */
using AppKit;
using System.Collections.Generic;
using jalrofen.numerics;
using CoreGraphics;
using System.Runtime.CompilerServices;

namespace ixsavo.osx.view {
    class CustomNavigationController : NSViewController {
        public CustomNavigationControllerView windowView {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((CustomNavigationControllerView)View);
            }
        }
        readonly Stack<NSViewController> childStack = new Stack<NSViewController>();

        internal NSViewController currentChild {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Peek throws InvalidOperationException on an empty stack, so push and pop need a
                // child set first through setController.
                return childStack.Peek();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadView() {
            base.View = new CustomNavigationControllerView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void setController(NSViewController controller, NSView view) {
            // Only the top entry is replaced; any controllers below it stay on the stack.
            if (childStack.Count > 0)
                childStack.Pop().View.RemoveFromSuperview();
            childStack.Push(controller);
            windowView.AddSubview(view);
            layoutOutside(view);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void push(NSViewController controller) {
            var previousChild = currentChild;
            AddChildViewController(controller);
            childStack.Push(controller);
            windowView.AddSubview(controller.View);
            layoutOutside(controller.View);
            var dstFrame = new CGRect(windowView.Frame.Width, 0, windowView.Frame.Width, windowView.Frame.Height);
            NSView.Animate(0.25, delegate
            {
                controller.View.Frame = windowView.Frame;
            },() => {
                // The previous controller is detached but stays on the stack, so pop can show it
                // again.
                previousChild.View.RemoveFromSuperview();
                previousChild.RemoveFromParentViewController();
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void pop() {
            var controller = childStack.Pop();
            // Needs at least two entries: with one, the stack is empty after Pop and currentChild
            // throws.
            windowView.AddSubview(currentChild.View);
            currentChild.View.Frame = windowView.Frame;
            controller.View.RemoveFromSuperview();
            controller.RemoveFromParentViewController();
            controller.ViewDidDisappear();
            currentChild.ViewWillAppear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void layoutOutside(NSView view) {
            // Parks a new view off screen at a small size until the container's next layout sets
            // its frame.
            view.Frame = new CGRect(-1000, -1000, 10, 10);
        }
    }
}

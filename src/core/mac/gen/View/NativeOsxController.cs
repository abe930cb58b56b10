/*
 * A macOS view controller that hosts a screen's native view and ties it to the portable controller
 * and portable view. setContentView swaps in the native view and links it both ways with the
 * portable view, and LoadView reuses that view. Appearing wires events and disappearing unwires
 * them. Going back runs the pop action supplied from outside, and unmounting destroys the portable
 * controller.
 */
using System;
using System.Runtime.CompilerServices;
using AppKit;
using CoreGraphics;

namespace jalrofen.view
{
    internal class NativeOsxController : NSViewController, INativeController
    {
        private readonly string id2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NativeOsxController()
        {
            // id is a fixed string, so id2 holds that same value for every controller.
            id2 = id;
        }

        private NSView view;

        public string id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "not supported yet";
            }
        }

        private IPortableController portableController2;
        public IPortableController portableController
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                portableController2 = value;
                // Links back so the portable controller can reach this native controller; a null
                // value only clears the stored reference.
                if (value != null)
                    value.nativeController = this;
            }
        }

        private IPortableView portableView2;
        public IPortableView portableView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                portableView2 = value;
            }
        }

        private Action _popDelegateAction;
        public Action popDelegateAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _popDelegateAction = value;
            }
        }

        private string[] menuCustomizations;
        private bool _enableMenuAnimations;
        public bool enableMenuAnimations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _enableMenuAnimations = value;
            }
        }

        private bool _returnActivityNextTime;
        public bool returnActivityNextTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _returnActivityNextTime = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void wireEvents()
        {
            // Wiring and unwiring are passed to the portable controller, if one is set.
            portableController2?.wireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void unwireEvents()
        {
            portableController2?.unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadView()
        { 
            // Uses the view handed to setContentView if there is one; otherwise an empty NSView,
            // so View is never null after loading.
            base.View = view ?? new NSView();
        }
		 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void goBack()
		{
			// Routes through the event-handler overload of pop, which ends by invoking the pop
			// action.
			this.pop(null, null);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void pop()
        {
            _popDelegateAction?.Invoke();
        }

        // pop in the form of an event handler (goBack calls it so).
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void pop(object sender, EventArgs e) => pop();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool allowBackButton()
        {
            // The back button is allowed only when a pop action has been supplied.
            return _popDelegateAction != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void initializeViewControllerAttributes(IPortableView view)
        {
            portableView2 = view;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clearViewContents()
        {
            // Reading View loads the view through LoadView if it is not loaded yet.
            foreach (var subview in View.Subviews)
                subview.RemoveFromSuperview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void configureWithMenuCustomizations(string[] menuCustomizations)
        {
            this.menuCustomizations = menuCustomizations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void applyTheme()
        {
            portableView2?.onLayoutSubviews();
        }

        /// <summary>
        /// Shows the screen's native view as this controller's view, joined to the screen's portable view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setContentView(INativeView contentView)
        {
            if (portableView2 != null)
            {
                contentView.portableView = portableView2;
                portableView2.nativeView = contentView;
            }
            // IsViewLoaded is checked first because reading View on an unloaded controller would
            // run LoadView just to build a view that is then thrown away.
            var previous = IsViewLoaded ? base.View : null;
            view = (NSView)contentView;
            // The new view takes the old one's frame, so swapping content keeps its size and
            // position.
            if (previous != null)
                view.Frame = previous.Frame;
            base.View = view;
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillAppear ()
        {
            // Events are wired before the portable controller's viewWillAppear, and
            // ViewDidDisappear unwires them again.
            this.wireEvents();
            portableController2?.viewWillAppear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidDisappear ()
        {
            this.unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void viewWillBeUnmounted()
        {
            // Tears down the portable controller; this native controller itself is not released
            // here.
            portableController2?.destroy();
        }
    }
}

/*
 * A generic macOS scroll view that bridges NSScrollView to a portable scroll view of type
 * PORTABLE_VIEW_TYPE. create installs a flipped document view, and contentSize, addSubviews and
 * subviews work on that document view, so create must run first or they are skipped. Offsets are
 * read from and written to the clip view's bounds origin. While wired, each live-scroll
 * notification reports the current offset to the event coordinator, and reachedBottomHandler
 * drives paged loading through the portable view's update fields.
 */
using System;
using System.Runtime.CompilerServices;
using AppKit;
using CoreGraphics;
using Foundation;
using jalrofen.drawing;
using jalrofen.utils;
using jalrofen.vectors;
using jalrofen.nativeEvent;

namespace jalrofen.view
{
    internal class AbstractNativeOsxScrollView<PORTABLE_VIEW_TYPE> : NSScrollView, INativeView where PORTABLE_VIEW_TYPE : class, PortableScrollView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AbstractNativeOsxScrollView()
        {
        }

        NSView contentView
        {
            // This is the document view, null until create runs; it is distinct from
            // NSScrollView.ContentView, the clip view whose bounds origin is the scroll offset.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return DocumentView; }
        }

        /// <summary>
        /// Holds the notification token; non-null means registered, which keeps wireEvents from
        /// registering twice.
        /// </summary>
        private NSObject liveScrollNotificationObserver;

        /// <summary>
        /// The start and end offsets of a programmatic scroll, with progress going from 0 to 1; all
        /// three are set to null once the scroll completes.
        /// </summary>
        private Vector scrollAnimationOffsetA;
        private Vector scrollAnimationOffsetB;
        private double? scrollAnimationT;

        private PORTABLE_VIEW_TYPE _portableView;
        private bool _isAnimating;
        private bool _isMeasuring;
        private bool _adjustForKeyboard;

        protected PORTABLE_VIEW_TYPE portableView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _portableView = value;
            }
        }

        IPortableView INativeView.portableView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _portableView;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting through the interface uses a safe cast, so a portable view of any other
                // type is stored as null.
                _portableView = value as PORTABLE_VIEW_TYPE;
            }
        }

        public double alpha
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                AlphaValue = value;
            }
        }

        public bool hidden
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Hidden;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Hidden = value;
            }
        }

        public rectangle frame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Frame.toNativeRectangle();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Frame = ccg.CGRectFromRectangle(value);
            }
        }

        private color _backgroundColor;
        public color backgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _backgroundColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _backgroundColor = value;
                // Components are scaled from 0–255 to 0–1. Background drawing is switched off when
                // alpha is 0, so a fully transparent colour draws nothing.
                BackgroundColor = NSColor.FromRgba(value.R / 255.0, value.G / 255.0, value.B / 255.0, value.A / 255.0);
                DrawsBackground = value.A > 0;
            }
        }

        public INativeView nativeSuperview
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Superview as INativeView;
            }
        }

        private bool _userInteractionEnabled = true;
        public bool userInteractionEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _userInteractionEnabled = value;
            }
        }

        public double cornerRadius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                WantsLayer = true;
                Layer ??= new CoreAnimation.CALayer();
                Layer.CornerRadius = value;
            }
        }

        public bool pagingEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public bool showsHorizontalScrollIndicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                HasHorizontalScroller = value;
            }
        }

        public bool showsVerticalScrollIndicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                HasVerticalScroller = value;
            }
        }

        public Vector contentSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Resizes only the document view; before create there is none, so the value is
                // dropped.
                if (contentView != null)
                    contentView.SetFrameSize(new CGSize(value.x, value.y));
            }
        }

        public Vector contentOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A plain assignment jumps at once and publishes no scroll event.
                SetContentOffset(value, false, false);
            }
        }

        public bool isAnimating
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isAnimating = value;
            }
        }

        public bool isMeasuring
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isMeasuring = value;
            }
        }

        public bool acceptKeyboardEvents
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        public bool adjustForKeyboard { [MethodImpl(MethodImplOptions.NoInlining)]
            set { _adjustForKeyboard = value; } }
        public INativeView[] subviews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Before create there is no document view, so the result is an empty array.
                return contentView == null ? new INativeView[0]
                    : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<INativeView>(contentView.Subviews));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void wireEvents()
        {
            // Listens only to this scroll view's live-scroll notifications (the object filter is
            // this); repeated calls add no second observer.
            if (liveScrollNotificationObserver == null)
                liveScrollNotificationObserver = NSNotificationCenter.DefaultCenter.AddObserver(DidLiveScrollNotification, liveScrollHandler, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void unwireEvents()
        {
            // Removes the observer and clears the token, so wireEvents can register again later
            // and a second unwire does nothing.
            if (liveScrollNotificationObserver != null)
            {
                NSNotificationCenter.DefaultCenter.RemoveObserver(liveScrollNotificationObserver);
                liveScrollNotificationObserver = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Layout()
        {
            // AppKit's own layout runs first, then the coordinator invalidates and lays out the
            // subviews.
            base.Layout();
            
            NativeEventCoordinator.shouldInvalidateLayout(this);
            relayout();
            NativeEventCoordinator.shouldLayoutSubviews(this);
        }

        private class FlippedContentView : NSView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public FlippedContentView()
            {
            }

            /// <summary>
            /// Flipping puts the origin at the top left, so y grows downward and offset (0, 0)
            /// shows the top of the content.
            /// </summary>
            public override bool IsFlipped
            {
                [MethodImpl(MethodImplOptions.NoInlining)]get { return true; }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawRect(CGRect dirtyRect)
        {
            base.DrawRect(dirtyRect);

            // Unlike the cell view, the coordinator receives this native view here.
            NativeEventCoordinator.shouldDrawRectangle(this, dirtyRect.toNativeRectangle());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addSubviews(INativeView[] views)
        {
            if (contentView != null)
            {
                // Children go into the document view, so they scroll with the content; without a
                // document view they are not added.
                for (var idx = 0; idx < views.Length; idx++)
                {
                    var swiftView = (NSView) views[idx];
                    contentView.AddSubview(swiftView);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void removeSubview(INativeView view)
        {
            var swiftView = (NSView) view;
            swiftView.RemoveFromSuperview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void invalidate()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void relayout()
        {
            NativeEventCoordinator.shouldLayoutSubviews(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetContentOffset(Vector offset, bool animated, bool publishEvents)
        {
            // The start point is the clip view's current bounds origin, which is the offset being
            // left.
            scrollAnimationOffsetA = new Vector(ContentView.Bounds.X, ContentView.Bounds.Y);
            scrollAnimationOffsetB = new Vector(offset.x, offset.y);
            scrollAnimationT = 0.0f;

            // Runs for 0.25 seconds when animated and 0 otherwise. The completion handler clears
            // the animation state and publishes a scroll event only when publishEvents is true.
            NSView.Animate(animated ? 0.25 : 0, () =>
            {
                ContentView.ScrollToPoint(new CGPoint(offset.x, offset.y));
                scrollAnimationT = 1.0f;
            }, () =>
            {
                scrollAnimationOffsetA = null;
                scrollAnimationOffsetB = null;
                scrollAnimationT = null;
                if (publishEvents)
                    publishScrolledEvent();
            });
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void publishScrolledEvent()
        {
            Console.WriteLine("publishScrolledEvent");
            // The event carries the clip view's current origin as the new offset.
            NativeEventCoordinator.shouldDidScroll
            (
                (INativeView) this,
                new nativeEvent.NativeScrollEvent
                (
                    new Vector(ContentView.Bounds.X, ContentView.Bounds.Y)
                )
            );
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void create()
        {
            // Must run before contentSize, addSubviews or subviews take effect, because they all
            // use this document view.
            DocumentView = new FlippedContentView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void destroy()
        {
            unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void performHapticFeedback()
        {         
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void disableScrollsToTop()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void liveScrollHandler(NSNotification notification)
        {
            // The handler reads _portableView, so a portable view must be set while events are
            // wired.
            var currentOffset = new Vector(ContentView.Bounds.X, ContentView.Bounds.Y);
            // If the portable view has no offset or no size yet, only the current offset is
            // reported; otherwise the current offset goes with both.
            if (_portableView.contentOffset == null || _portableView.contentSize == null)
            {
                NativeEventCoordinator.scrollViewNoInsetsChange(_portableView, currentOffset);
                return;
            }
            NativeEventCoordinator.shouldScrollViewInsetsChange(_portableView, currentOffset, _portableView.contentOffset, _portableView.contentSize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void reachedBottomHandler()
        {
            // A null updateLimit means no further pages are expected, or a load is in flight, so
            // nothing happens.
            if (_portableView.updateLimit == null) return;

            // A custom updateHandler takes precedence: it gets the current limit, and the limit
            // stays unchanged.
            if (_portableView.updateHandler != null)
            {
                _portableView.updateHandler.Invoke((int) _portableView.updateLimit);
                return;
            }

            if (_portableView.updateLoader == null) return;
            int nextUpdateLimit = 0;
            int currentUpdateLimit = (int) _portableView.updateLimit;

            // The cancel callback tells the coordinator the flow has stopped and drops the loader,
            // so later calls return early.
            void func1() {
                NativeEventCoordinator.scrollViewCancelFlowChange(_portableView);
                _portableView.updateLoader = null;
            };

            void func2(NativeReloader newReloader) {
                // On success the limit grows by one step; for a limit of 20 with updateStep 10 it
                // becomes 30, and the new reloader is stored.
                nextUpdateLimit = currentUpdateLimit + (int) _portableView.updateStep;
                _portableView.reloader = newReloader;
                _portableView.updateLimit = nextUpdateLimit;
            };

            // The limit is cleared before the loader runs, so a second bottom event during the
            // load returns early until func2 sets a new limit.
            _portableView.updateLimit = null;
            _portableView.updateLoader(currentUpdateLimit, func1, func2);
        }
    }
}

using System;
using System.Runtime.CompilerServices;
using AppKit;
using CoreGraphics;
using Foundation;
using jalrofen.drawing;
using jalrofen.utils;
using jalrofen.vectors;

namespace jalrofen.view
{
    internal class AbstractNativeOsxScrollView<PORTABLE_VIEW_TYPE> : NSScrollView, INativeView where PORTABLE_VIEW_TYPE : class, IPortableView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AbstractNativeOsxScrollView()
        {
        }

        NSView contentView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return DocumentView; }
        }

        private NSObject liveScrollNotificationObserver;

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
            set
            {
                _portableView = value as PORTABLE_VIEW_TYPE;
            }
        }

        public double alpha
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public bool hidden
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        public rectangle frame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        public color backgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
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
                
            }
        }

        public bool showsVerticalScrollIndicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        public Vector contentSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        public Vector contentOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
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
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void wireEvents()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void unwireEvents()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Layout()
        {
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

            public override bool IsFlipped
            {
                [MethodImpl(MethodImplOptions.NoInlining)]get { return true; }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawRect(CGRect dirtyRect)
        {
            base.DrawRect(dirtyRect);

            NativeEventCoordinator.shouldDrawRectangle(this, dirtyRect.toNativeRectangle());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addSubviews(INativeView[] views)
        {
            if (contentView != null)
            {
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
            scrollAnimationOffsetA = new Vector(ContentView.Bounds.X, ContentView.Bounds.Y);
            scrollAnimationOffsetB = new Vector(offset.x, offset.y);
            scrollAnimationT = 0.0f;

            if (animated)
            {
                TransitionController.StartAnimation(250, NSAnimationStyle.LINEAR_RAMP, delta =>
                {
                    scrollAnimationT = delta;

                    scrollAnimationOffsetA = null;
                    scrollAnimationOffsetB = null;
                    scrollAnimationT = null;                    
                });
            } else
            {
                scrollAnimationOffsetA = null;
                scrollAnimationOffsetB = null;
                scrollAnimationT = null;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void publishScrolledEvent()
        {
            Console.WriteLine("publishScrolledEvent");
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
            var currentOffset = new Vector(ContentView.Bounds.X, ContentView.Bounds.Y);
            if (_portableView.contentOffset == null || _portableView.contentSize == null)
            {
                NativeEventCoordinator.scrollViewNoInsetsChange(_portableView, currentOffset);
            }
            NativeEventCoordinator.shouldScrollViewInsetsChange(_portableView, currentOffset, _portableView.contentOffset, _portableView.contentSize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void reachedBottomHandler()
        {
            if (_portableView.updateLimit == null) return;

            if (_portableView.updateHandler != null)
            {
                _portableView.updateHandler.Invoke((int) _portableView.updateLimit);
                return;
            }

            if (_portableView.updateLoader == null) return;
            int nextUpdateLimit = 0;
            int currentUpdateLimit = (int) _portableView.updateLimit;

            void func1() {
                NativeEventCoordinator.scrollViewCancelFlowChange(_portableView);
                _portableView.updateLoader = null;
            };

            void func2(NativeReloader newReloader) {
                nextUpdateLimit = currentUpdateLimit + (int) _portableView.updateStep;
                _portableView.reloader = newReloader;
                _portableView.updateLimit = nextUpdateLimit;
            };

            _portableView.updateLimit = null;
            _portableView.updateLoader(currentUpdateLimit, func1, func2);
        }
    }
}

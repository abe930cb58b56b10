using System.Runtime.CompilerServices;
using AppKit;
using CoreGraphics;
using Foundation;
using jalrofen.nativeEvent;
using jalrofen.utils;
using jalrofen.drawing;

namespace jalrofen.view
{
    internal class NativeOsxCellView : NSTableCellView, INativeCellView, IStrongReferenceNativeView
    {
        NativeOsxLabel textLabel;
        NativeOsxLabel detailsLabel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NativeOsxCellView()
        {
        }

        public static string COMMON_CELL_IDENTIFIER
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "cellView";
            }
        }

        private IPortableView _portableView;

        private Font _font;
        private Font _detailFont;
        private bool _adjustsFontSizeToFitWidth = true;
        private bool isWindowsClosing;
        public IPortableView portableView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _portableView = value;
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

        public string text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                needsDefaultTextFields();

                textLabel.text = value;
            }
        }

        public string detailText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                needsDefaultTextFields();

                detailsLabel.text = value;
            }
        }

        public color textColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                needsDefaultTextFields();

                textLabel.foreground = value;
            }
        }

        public Font font
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                needsDefaultTextFields();

                _font = value;
                textLabel.font = value;
            }
        }

        public Font detailFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                needsDefaultTextFields();

                _detailFont = value;
                detailsLabel.font = value;
            }
        }

        public color detailTextColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                needsDefaultTextFields();

                detailsLabel.foreground = value;
            }
        }

        public bool adjustsFontSizeToFitWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _adjustsFontSizeToFitWidth = value;
                textLabel.adjustsFontSizeToFitWidth = value;
                detailsLabel.adjustsFontSizeToFitWidth = value;
            }
        }

        public Padding separatorInset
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
                
            }
        }

        public bool isMeasuring
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        public bool acceptKeyboardEvents
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        public INativeView[] subviews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void needsDefaultTextFields()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void wireEvents()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void unwireEvents()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawRect(CGRect dirtyRect)
        {
            base.DrawRect(dirtyRect);
            
            NativeEventCoordinator.shouldDrawRectangle(_portableView, dirtyRect.toNativeRectangle());
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addSubviews(INativeView[] views)
        {
            for (var idx = 0; idx < views.Length; idx++)
            {
                var swiftView = (NSView) views[idx];
                AddSubview(swiftView);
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
        public override void Layout()
        {
            NativeEventCoordinator.shouldInvalidateLayout(this);
            relayout();
            NativeEventCoordinator.shouldLayoutSubviews(this);
            base.Layout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void create()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void destroy()
        {
            isWindowsClosing = true;

            unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void MouseUp(NSEvent evt)
        {
            _touchesEnded(this, evt, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void TouchesEndedWithEvent(NSEvent evt)
        {
            _touchesEnded(this, evt, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void _touchesEnded(NSView self, NSEvent evt, bool isMouse)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void performHapticFeedback()
        {            
        }
    }
}

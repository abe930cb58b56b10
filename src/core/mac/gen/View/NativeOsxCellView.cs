/*
 * A macOS table cell view that carries a portable view and forwards drawing, layout and clicks to
 * the shared event coordinator and to that portable cell. Its text and detail labels are created
 * lazily the first time any text, font or colour setter runs, and they are laid out again at the
 * end of each Layout pass. A click or touch ends in _touchesEnded, which runs the portable cell's
 * double-click handler or its trigger.
 */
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

        /// <summary>
        /// A fixed identifier string, shared by every instance of this cell view.
        /// </summary>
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
        /// <summary>
        /// Kept so labels created later by needsDefaultTextFields start with the last value set
        /// here; it defaults to true.
        /// </summary>
        private bool _adjustsFontSizeToFitWidth = true;
        private bool isWindowsClosing;
        public IPortableView portableView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _portableView;
            }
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
                // Frames cross between the native CGRect and the portable rectangle through
                // toNativeRectangle and ccg.CGRectFromRectangle.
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
                // The colour is kept for the getter and drawn through a layer, which is created on
                // demand.
                _backgroundColor = value;
                WantsLayer = true;
                Layer ??= new CoreAnimation.CALayer();
                // Colour components come in the 0–255 range and are divided by 255 for CGColor;
                // for example R = 255 becomes 1.0 and A = 128 becomes about 0.5.
                Layer.BackgroundColor = new CGColor(value.R / 255.0, value.G / 255.0, value.B / 255.0, value.A / 255.0);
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
                // Only stored; _touchesEnded reads it, so false makes clicks and touches on this
                // cell do nothing.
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

        public string text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Each text, font and colour setter calls needsDefaultTextFields first, so the
                // labels exist before they are written to.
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
                // Writes through to the labels if they already exist; otherwise the stored value
                // is applied when needsDefaultTextFields creates them.
                _adjustsFontSizeToFitWidth = value;
                if (textLabel != null)
                    textLabel.adjustsFontSizeToFitWidth = value;
                if (detailsLabel != null)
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
            get
            {
                // Only subviews that implement INativeView are returned; any other NSView children
                // are filtered out.
                return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<INativeView>(Subviews));
            }
        }

        /// <summary>
        /// Makes the text label and, under it, the detail label, the first time either is set, beneath the cell's own views.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void needsDefaultTextFields()
        {
            if (textLabel != null)
                return;

            textLabel = new NativeOsxLabel();
            detailsLabel = new NativeOsxLabel();
            textLabel.adjustsFontSizeToFitWidth = _adjustsFontSizeToFitWidth;
            detailsLabel.adjustsFontSizeToFitWidth = _adjustsFontSizeToFitWidth;
            // With no relative view, Below places each label beneath all existing siblings;
            // textLabel is added last, so it ends up lowest of all.
            AddSubview(detailsLabel, NSWindowOrderingMode.Below, null);
            AddSubview(textLabel, NSWindowOrderingMode.Below, null);
            // Labels are sized at once so they are not left with empty frames until the next
            // Layout pass.
            layoutTextFields();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void layoutTextFields()
        {
            // Nothing to place until a text setter has created the labels.
            if (textLabel == null)
                return;

            var line = System.Math.Min(Bounds.Height / 2, 22); // a line each at the cell's foot (below a card's sketch)
            // For Bounds.Height = 100: line = min(50, 22) = 22, so textLabel spans y 56–78 and
            // detailsLabel spans y 78–100. For a 30-point cell: line = 15, and the labels span
            // 0–15 and 15–30.
            textLabel.Frame = new CGRect(0, Bounds.Height - 2 * line, Bounds.Width, line);
            detailsLabel.Frame = new CGRect(0, Bounds.Height - line, Bounds.Width, line);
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
            
            // The coordinator receives the portable view, not this native view, together with the
            // dirty rectangle.
            NativeEventCoordinator.shouldDrawRectangle(_portableView, dirtyRect.toNativeRectangle());
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addSubviews(INativeView[] views)
        {
            // Each element must be an NSView; any other INativeView makes the cast throw.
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
            SetNeedsDisplayInRect(Bounds);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void relayout()
        {
            // Asks the coordinator to lay out this cell's subviews.
            NativeEventCoordinator.shouldLayoutSubviews(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Layout()
        {
            // The coordinator is told to invalidate layout, then subview layout is requested
            // through relayout and once more directly, before AppKit's own layout. The labels are
            // placed last, so they match the bounds set in this pass.
            NativeEventCoordinator.shouldInvalidateLayout(this);
            relayout();
            NativeEventCoordinator.shouldLayoutSubviews(this);
            base.Layout();
            layoutTextFields();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void create()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void destroy()
        {
            // Sets the closing flag, then detaches events; unwireEvents is virtual, so a subclass
            // override runs here.
            isWindowsClosing = true;

            unwireEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void MouseUp(NSEvent evt)
        {
            // A mouse-up is treated as the end of a touch, with isMouse = true so that double
            // clicks can be recognised.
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
            // The event goes nowhere unless the view is this cell type, interaction is enabled,
            // and the portable view is a PortableCellView. A touch (isMouse false) always goes to
            // trigger.
            if (self is NativeOsxCellView cell && cell._userInteractionEnabled && cell._portableView is PortableCellView portableCell)
            {
                // The second click of a double click (on the cell shown anew after the first) opens as a double click.
                if (isMouse && evt.ClickCount == 2 && portableCell.onDoubleClick != null)
                    portableCell.onDoubleClick();
                else
                    portableCell.trigger();
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void performHapticFeedback()
        {            
        }
    }
}

/*
 * Wraps an AppKit text view in a scroll view and exposes it through INativeTextView, forwarding
 * text, colors, font, editability and frame to the inner CustomTextView. Editing events reach the
 * portable side only after wireEvents installs a CustomDelegate. Its callbacks run onEditingBegan
 * and onEditingEnded, which call emitFocused and emitBlurred on portableText. create performs that
 * wiring, so portableView must be assigned before editing starts. When the text is empty, the
 * inner view draws its placeholder in place of normal drawing.
 */
using System;
using AppKit;
using Foundation;
using Core.Base.Drawing;
using jalrofen.core.support;
using jalrofen.view;
using jalrofen.projection.render;
using jalrofen.vector;
using jalrofen.core.config;
using static jalrofen.core.util;

namespace ixtaro.osx.view
{
    // ixtaro.jalrofen stands before the global jalrofen in this namespace: jalrofen names the global one here.
    using jalrofen = global::jalrofen;

    class NativeOsxTextView : NSScrollView, INativeTextView
    {
        PortableTextView portableText;
        bool wiredEvents=false;
        CustomTextView textView;
        CustomDelegate customDelegate;

        public PortableTextView portableView
        {
            get { return portableText; }
            set { portableText = value; }
        }
        /// <summary>
        /// Explicit interface member. The setter casts to PortableTextView, so assigning any other
        /// IPortableView throws InvalidCastException.
        /// </summary>
        IPortableView INativeView.portableView
        {
            get { return portableText; }
            set { portableView = (PortableTextView)value; }
        }

        public INativeView nativeSuperview
        {
            get { return Superview as INativeView; }
        }

        /// <summary>
        /// The setter mirrors the value into textView.Selectable.
        /// </summary>
        bool _userInteractionEnabled = true;
        public bool userInteractionEnabled
        {
            set { _userInteractionEnabled = value; textView.Selectable = value; }
        }

        /// <summary>
        /// Turns on layer backing and creates a CALayer only when none exists, so the radius has a
        /// layer to land on even before AppKit supplies one.
        /// </summary>
        public double cornerRadius
        {
            set
            {
                WantsLayer = true;
                Layer ??= new CoreAnimation.CALayer();
                Layer.CornerRadius = value;
            }
        }

        public double alpha
        {
            set
            {
                AlphaValue = (float) value;
            }
        }

        public bool hidden
        {
            get { return Hidden; }
            set
            {
                Hidden = value;
            }
        }

        /// <summary>
        /// Converts between the portable rectangle and the AppKit frame in both directions.
        /// </summary>
        public jalrofen.drawing.rectangle frame
        {
            get { return Frame.toNativeRectangle(); }
            set
            {
                Frame = value.MacOSXRectangle;
            }
        }

        jalrofen.drawing.color _backgroundColor;
        public jalrofen.drawing.color backgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                _backgroundColor = value;
                BackgroundColor = value.NSColor;
            }
        }
        /// <summary>
        /// The text lives in the inner text view, not the scroll view, so reads and writes go
        /// straight to textView.Value.
        /// </summary>
        public string text
        {
            get { return textView.Value; }
            set
            {
                textView.Value = value;
            }
        }

        public virtual jalrofen.drawing.color foreground
        {
            set
            {
                textView.TextColor = value.NSColor;
            }
        }

        public string placeholder
        {
            set
            {
                textView.placeholderText = value;
            }
        }

        public jalrofen.drawing.color placeholderColor
        {
            set
            {
                textView.placeholderColor = value;
            }
        }

        /// <summary>
        /// Builds an NSFont from the family name and size each time the property is set.
        /// </summary>
        public jalrofen.drawing.Font font
        {
            set
            {
                textView.Font = NSFont.FromFontName(value.FontFamily, value.Size);
            }
        }

        public bool isAnimating
        {
            set
            {
               
            }
        }


        public bool isMeasuring
        {
            set
            {
                
            }
        }

        public bool acceptKeyboardEvents
        {
            set
            {
                
            }
        }

        /// <summary>
        /// Collects only the direct children that implement INativeView and skips all other AppKit
        /// subviews. Each read returns a new array.
        /// </summary>
        public INativeView[] subviews
        {
            get {
                System.Collections.Generic.List<INativeView> subviews = new System.Collections.Generic.List<INativeView>();
                for (int i=0; i<Subviews.Length; i++) {
                    if (Subviews[i] is INativeView nativeSubview) {
                        subviews.Add(nativeSubview);
                    }
                }
                return subviews.ToArray();
            }
        }

        public bool editable
        {
            set
            {
                textView.Editable = value;
            }
        }

        /// <summary>
        /// The scroll view draws a line border and shows no scrollers. The inner text view starts
        /// at 200 × 22, widens with its container and may grow without bound. Automatic replacement
        /// and quote substitution are off, so text stays as typed, and the text is inset by 2 by 4
        /// points.
        /// </summary>
        public NativeOsxTextView() {
            BorderType = NSBorderType.LineBorder;
            HasVerticalScroller = false;
            HasHorizontalScroller = false;
            DrawsBackground = true;
            textView = new CustomTextView()
            {
                Frame = new CoreGraphics.CGRect(new CoreGraphics.CGPoint(0.0, 0.0), new CoreGraphics.CGSize(200.0, 22.0)),
                AutoresizingMask = NSViewResizingMask.WidthSizable,
                MaxSize = new CoreGraphics.CGSize(float.MaxValue, float.MaxValue),
                AutomaticTextReplacementEnabled = false,
                AutomaticQuoteSubstitutionEnabled = false,
                TextContainerInset = new CoreGraphics.CGSize(2.0f, 4.0f),
            };
            
            // Setting DocumentView makes textView the scrolled content that every text property
            // above reads and writes.
            DocumentView = textView;
        }

        /// <summary>
        /// Idempotent: the wiredEvents flag keeps a second call from replacing the delegate. The
        /// delegate holds this view in maybeParent.
        /// </summary>
        public virtual void wireEvents()
        {
            if (!wiredEvents) {
                customDelegate = new CustomDelegate() { maybeParent = this };
                textView.Delegate = customDelegate;
                wiredEvents = true;
            }
        }

        /// <summary>
        /// Detaches the delegate from textView before dropping it, so no further begin-editing or
        /// end-editing callbacks reach portableText.
        /// </summary>
        public virtual void unwireEvents()
        {
            if (wiredEvents) {
                textView.Delegate = null;
                customDelegate = null;
                wiredEvents=false;
            }
        }

        /// <summary>
        /// Each view is cast to NSView, so an INativeView that is not an NSView throws
        /// InvalidCastException.
        /// </summary>
        public void addSubviews(INativeView[] views)
        {
            for (int i=0; i<views.Length; i++) {
                AddSubview((NSView) views[i]);
            }
        }

        public void removeSubview(INativeView view)
        {
            ((NSView) view).RemoveFromSuperview();
        }

        public void invalidate()
        {
            
        }

        public void relayout()
        {
            
        }

        public void create()
        {
            wireEvents();
        }

        public void destroy()
        {
            
        }

        public void performHapticFeedback()
        {
            
        }

        /// <summary>
        /// Does not call the base drawing. It runs applyStyling only when BackgroundColor is set,
        /// and the cast to object makes that test a plain reference comparison.
        /// </summary>
        public override void DrawRect (CoreGraphics.CGRect dirtyRect)
        {
            if ((object) BackgroundColor != null)
            {
                applyStyling();
            }
        }

        /// <summary>
        /// With null or empty text, marks the inner view for redraw so that its DrawRect paints the
        /// placeholder. Non-empty text leaves the view alone.
        /// </summary>
        private void applyStyling()
        {
            string text = textView.Value;
            bool hasPlaceholder = text == null || text == "";
            if (hasPlaceholder)
            {
                textView.NeedsDisplay = true;
            }
        }

        /// <summary>
        /// Called from CustomDelegate. portableText must already be set at that point, because it
        /// is dereferenced without a check.
        /// </summary>
        internal void onEditingBegan()
        {
            portableText.emitFocused();
        }

        internal void onEditingEnded()
        {
            portableText.emitBlurred();
        }

        /// <summary>
        /// Text view that paints its own placeholder when empty. placeholderText and
        /// placeholderColor are only stored here for DrawRect to use.
        /// </summary>
        class CustomTextView : NSTextView
        {
            string placeholderTextValue;
            jalrofen.drawing.color placeholderColorValue;

            public string placeholderText
            {
                set { placeholderTextValue = value; }
            }

            public jalrofen.drawing.color placeholderColor
            {
                set { placeholderColorValue = value; }
            }

            /// <summary>
            /// Exports the AppKit cancelOperation: selector with an empty body, so that action does
            /// nothing when sent to this view.
            /// </summary>
            [Export("cancelOperation:")]
            public void cancelOperation(NSObject sender)
            {

            }

            /// <summary>
            /// Non-empty text draws normally through the base class. Empty text skips the base
            /// drawing and draws the placeholder at the text container origin instead. It uses a
            /// rect 10 points wider and taller than the bounds, with the view's font and the
            /// placeholder color.
            /// </summary>
            public override void DrawRect (CoreGraphics.CGRect dirtyRect)
            {
                if (!string.IsNullOrEmpty(Value))
                {
                    base.DrawRect(dirtyRect);
                    return;
                }
                placeholderColorValue.NSColor.Set();
                NSString placeholderString = new NSString(placeholderTextValue);
                placeholderString.DrawString(new CoreGraphics.CGRect(TextContainerOrigin.X, TextContainerOrigin.Y, Bounds.Size.Width + 10.0, Bounds.Size.Height + 10.0), new NSDictionary(
                NSAttributedString.FontAttributeName, Font,
                NSAttributedString.ForegroundColorAttributeName, placeholderColorValue.NSColor
                ));
            }
        }

        /// <summary>
        /// Forwards begin-editing and end-editing notifications to the owning NativeOsxTextView,
        /// which wireEvents assigns to maybeParent.
        /// </summary>
        class CustomDelegate : NSTextViewDelegate
        {
            internal NativeOsxTextView maybeParent;
            public override void TextDidBeginEditing (NSNotification notification) {
                maybeParent.onEditingBegan();
            }
            public override void TextDidEndEditing (NSNotification notification) {
                maybeParent.onEditingEnded();
            }
        }
    }
}

/*
 * Shows read-only text in an AppKit text field that fills the view, with setters for text, colour,
 * font, alignment and shrink-to-fit. The text, the font and the shrink flag are applied together
 * by applyFont. applyFont also runs on each layout, because the fitted size depends on the current
 * width. Mouse events pass to the enclosing view when no portable view is attached.
 */
using System.Runtime.CompilerServices;
using AppKit;
using jalrofen.drawing;

namespace jalrofen.view
{
    /// <summary>
    /// A native label: a text textField that is neither editable nor bordered, filling the view.
    /// </summary>
    internal class NativeOsxLabel : NativeOsxView, INativeLabel
    {
        private readonly NSTextField textField;
        private Font _font;
        private bool _adjustsFontSizeToFitWidth;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NativeOsxLabel()
        {
            // With Bezeled and DrawsBackground off, the field draws only its text, so the view
            // behind it shows through.
            textField = new NSTextField { Editable = false, Bordered = false, Bezeled = false, DrawsBackground = false };
            AddSubview(textField);
        }

        public string text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A null text shows as empty, and the font is applied again because the fitted
                // size depends on how wide the text is.
                textField.StringValue = value ?? "";
                applyFont();
            }
        }

        public color foreground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Channels in 0–255 are scaled to AppKit's 0–1, so 128 gives about 0.5.
                textField.TextColor = NSColor.FromRgba(value.R / 255.0, value.G / 255.0, value.B / 255.0, value.A / 255.0);
            }
        }

        public Font font
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _font = value;
                applyFont();
            }
        }

        public bool adjustsFontSizeToFitWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _adjustsFontSizeToFitWidth = value;
                applyFont();
            }
        }

        public PTextAlignment alignment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any alignment other than center or right falls back to left.
                textField.Alignment = value == PTextAlignment.center ? NSTextAlignment.Center
                    : value == PTextAlignment.right ? NSTextAlignment.Right : NSTextAlignment.Left;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setText(string text) => this.text = text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setTextColor(color color) => foreground = color;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setFont(Font font) => this.font = font;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setTextAlignment(PTextAlignment alignment) => this.alignment = alignment;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setAdjustsFontSizeToFitWidth(bool adjusts) => adjustsFontSizeToFitWidth = adjusts;

        /// <summary>
        /// Sets the font; when the text must fit the width, shrinks its size until the text fits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void applyFont()
        {
            // No font is set on the field until one is given; text set before then keeps the
            // field's own font.
            if (_font == null)
                return;
            var size = _font.Size;
            var width = Bounds.Width;
            var text = textField.StringValue ?? "";
            // With no width yet (before the first layout) or no text, there is nothing to measure,
            // so the full size is used.
            if (_adjustsFontSizeToFitWidth && width > 0 && text.Length > 0)
            {
                var textWidth = new Foundation.NSString(text).StringSize(new Foundation.NSDictionary(
                    Foundation.NSAttributedString.FontAttributeName, NSFont.FromFontName(_font.FontFamily, size))).Width;
                // The size shrinks by the ratio of the width to the text's measured width. Text
                // 250 wide at size 20 in a width of 100 gives 20 × 100 / 250 = 8.
                if (textWidth > width)
                    size = size * width / textWidth;
            }
            textField.Font = NSFont.FromFontName(_font.FontFamily, size);
        }

        /// <summary>A click on a label with no view of its own (a cell's text) goes on to the view it is in, as on an AppKit label.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void MouseDown(NSEvent evt) { if (portableView == null) Superview?.MouseDown(evt); else base.MouseDown(evt); }

        /// <summary>
        /// Forwarded the same way as MouseDown, so the press and the release reach the same view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void MouseUp(NSEvent evt) { if (portableView == null) Superview?.MouseUp(evt); else base.MouseUp(evt); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Layout()
        {
            base.Layout();
            // The field follows the view's bounds, and the font is fitted again to the new width.
            textField.Frame = Bounds;
            applyFont();
        }
    }
}

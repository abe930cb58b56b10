/*
 * Describes a text or control style as a struct whose nullable fields mean "not set". Each builder
 * method copies the struct, changes some fields and returns the copy, so calls chain without
 * touching the original. label_style lays one style over another field by field, and the last four
 * properties supply defaults when a color or border is unset.
 */
using jalrofen.drawing;

namespace jalrofen.config {
    struct stylesheet {
        public color? BackgroundColor;
		public color? ForegroundColor;
		public color? SoftForegroundColor;
		public jalrofen.drawing.Font Font;
		public Pen Border;
		public double? cornerRadius;
        public jalrofen.view.Padding? Padding;
        public jalrofen.view.controls.Alignment? TextAlignment;
        public jalrofen.drawing.size Size;
        public bool? Digits;
        /// <summary>
        /// A plain bool, not nullable, so false cannot mean "unset": an overlay can turn this on
        /// but never off.
        /// </summary>
        public bool HuggingLeft;

        /// <summary>This style with the values <paramref name="other"/> sets laid over it.</summary>
        public stylesheet label_style(stylesheet other) {
            // Fields set in other win and the rest keep this style's values: with a black
            // ForegroundColor here and null in other the result stays black, while a Padding set
            // in other replaces this one's.
            var s = this;
            s.BackgroundColor = other.BackgroundColor ?? s.BackgroundColor;
            s.ForegroundColor = other.ForegroundColor ?? s.ForegroundColor;
            s.SoftForegroundColor = other.SoftForegroundColor ?? s.SoftForegroundColor;
            s.Font = other.Font ?? s.Font;
            s.Border = other.Border ?? s.Border;
            s.cornerRadius = other.cornerRadius ?? s.cornerRadius;
            s.Padding = other.Padding ?? s.Padding;
            s.TextAlignment = other.TextAlignment ?? s.TextAlignment;
            s.Size = other.Size ?? s.Size;
            s.Digits = other.Digits ?? s.Digits;
            // OR rather than ??: a true on either side gives true.
            s.HuggingLeft = other.HuggingLeft || s.HuggingLeft;
            return s;
        }

        /// <summary>This style as a numeric field: the body text's font, the scheme's colors.</summary>
        public stylesheet numeric_text_field_style(jalrofen.drawing.Font body_text_style, stylesheet color_scheme) {
            var s = this;
            // Assigned outright, not with ??, so a null body_text_style clears the font; Padding,
            // TextAlignment, Size, cornerRadius and HuggingLeft keep this style's values.
            s.Font = body_text_style;
            s.BackgroundColor = color_scheme.BackgroundColor ?? s.BackgroundColor;
            s.ForegroundColor = color_scheme.ForegroundColor ?? s.ForegroundColor;
            s.SoftForegroundColor = color_scheme.SoftForegroundColor ?? s.SoftForegroundColor;
            s.Border = color_scheme.Border ?? s.Border;
            // Turned on whatever this style or the scheme held.
            s.Digits = true;
            return s;
        }

        public stylesheet padding(jalrofen.view.Padding padding) { var s = this; s.Padding = padding; return s; }

        public stylesheet text_align(jalrofen.view.controls.Alignment alignment) { var s = this; s.TextAlignment = alignment; return s; }

        public stylesheet size(jalrofen.drawing.size size) { var s = this; s.Size = size; return s; }

        /// <summary>Whether the text is set in figures of equal width.</summary>
        public stylesheet digits(bool digits) { var s = this; s.Digits = digits; return s; }

        /// <summary>The text keeps to its left edge.</summary>
        public stylesheet hugging_left() { var s = this; s.HuggingLeft = true; return s; }

        // The style's colors and border as the settings screen sets them.
        public color backgroundColor { get => BackgroundColor ?? colors.Transparent; set => BackgroundColor = value; }
        /// <summary>
        /// Reading never yields null: an unset background reads as Transparent and an unset
        /// foreground as Black, while the fields themselves stay null.
        /// </summary>
        public color color { get => ForegroundColor ?? colors.Black; set => ForegroundColor = value; }
        /// <summary>
        /// Each setter builds a new Pen and keeps the other half: with no Border, setting
        /// borderColor to c gives width 1, and a later borderWidth of 2 keeps c. A Pen held by
        /// another style is not changed.
        /// </summary>
        public color borderColor { set => Border = new Pen { Color = value, Width = Border?.Width ?? 1 }; }
        public double borderWidth { set => Border = new Pen { Color = Border?.Color ?? colors.Black, Width = value }; }
    }
}

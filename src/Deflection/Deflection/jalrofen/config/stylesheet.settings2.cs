using jalrofen.drawing;

namespace jalrofen.config {
    // The style's colors and border as the settings screen sets them.
    partial struct stylesheet {
        public color backgroundColor { get => BackgroundColor ?? colors.Transparent; set => BackgroundColor = value; }
        public color color { get => ForegroundColor ?? colors.Black; set => ForegroundColor = value; }
        public color borderColor { set => Border = new Pen { Color = value, Width = Border?.Width ?? 1 }; }
        public double borderWidth { set => Border = new Pen { Color = Border?.Color ?? colors.Black, Width = value }; }
    }

    /// <summary>How a label's text is set: font name, color, size in pixels, alignment.</summary>
    struct text_style {
        public string font;
        public color color;
        public double size;
        public jalrofen.view.anchor alignment;
    }
}

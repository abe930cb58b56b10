using jalrofen.drawing;

namespace jalrofen.config {
    /// <summary>How a label's text is set: font name, color, size in pixels, alignment.</summary>
    struct text_style {
        public string font;
        public color color;
        public double size;
        public jalrofen.view.anchor alignment;
    }
}

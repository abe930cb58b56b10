using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view.structuredtext {
    /// <summary>
    /// A text laid out in parts (subscripts, ratios, sums) that measures and draws itself.
    /// </summary>
    internal interface StructuredText {
        Vector size { get; }
        void draw(IGraphics g, Font font, SolidBrush brush, point topleft);
    }
}

/*
 * Declares a three-way shape filter and a style record pairing light and dark colors with an
 * outline pen.
 */
using jalrofen.drawing;

namespace beamer.model.material
{
    internal enum ShapeSelector {
        any, sections, bars,
    }

    struct material_style {
        public jalrofen.drawing.color light;
        public jalrofen.drawing.color dark;
        public jalrofen.drawing.Pen outline;
    }
}

/*
 * Names the style a font is set in.
 */
namespace jalrofen.drawing {
    internal enum FontStyle {
        Regular,
        Bold,
        Italic
    }
}

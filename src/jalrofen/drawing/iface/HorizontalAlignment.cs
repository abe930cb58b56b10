/*
 * How DrawString places text horizontally about its x coordinate.
 */
namespace jalrofen.drawing {
    internal enum HorizontalAlignment {
        Left,
        Center,
        Right
    }
}

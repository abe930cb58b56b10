/*
 * How DrawString places text vertically about its y coordinate.
 */
namespace jalrofen.drawing {
    internal enum VerticalAlignment {
        Above,
        Center,
        Below
    }
}

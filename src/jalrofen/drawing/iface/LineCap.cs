/*
 * How the open ends of a stroked line are drawn.
 */
namespace jalrofen.drawing {
    internal enum LineCap {
        Flat,
        Round,
        Square
    }
}

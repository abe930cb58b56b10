/*
 * How the corners between joined stroke segments are drawn.
 */
namespace jalrofen.drawing {
    internal enum LineJoin {
        Miter,
        Round,
        Bevel
    }
}

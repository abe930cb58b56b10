/*
 * The unit passed with DrawImage's destination and source rectangles.
 */
namespace jalrofen.drawing {
    internal enum GraphicsUnit {
        Pixel,
        Point
    }
}

using jalrofen.drawing;

namespace ixsavo.view.design.materialcard
{
    /// <summary>Makes the rectangles the material card draws.</summary>
    static class Rectangle
    {
        /// <summary>The rectangle at x, y of the width and height given.</summary>
        public static rectangle makeWithCoords(double x, double y, double width, double height) => new rectangle(x, y, width, height);
    }
}

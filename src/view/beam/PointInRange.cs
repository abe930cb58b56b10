using System.Linq;
using jalrofen.drawing;

namespace ixsavo.view.beam
{
    // A point kept within bounds: where a glyph is drawn in its button.
    internal class PointInRange
    {
        public point location;
        public rectangle bounds;

        public void SetBounds(double x, double y, double width, double height)
        {
            bounds = new rectangle(x, y, width, height);
        }
    }
}

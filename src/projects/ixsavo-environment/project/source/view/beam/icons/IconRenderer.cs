/*
 * Draws an icon at a location and size from optional signs, screen scale, base pen, load height
 * and beam half thickness.
 */
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam.icons
{
    internal interface IconRenderer
    {
        void draw(IGraphics g,
            Vector Location,
            Vector Size,
            double? sign1,
            double? sign2,
            double screenScale,
            Pen basePen,
            double screenLoadHeight,
            double screenBeamHalfThickness);
    }
}

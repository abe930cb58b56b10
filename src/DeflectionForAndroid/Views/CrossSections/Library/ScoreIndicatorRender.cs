/*
 * Holds a settable static bar width, 6 by default, and a heat-map entry taking a frame and three
 * optional scores.
 */
using jalrofen.drawing;

namespace ixsavo.view.crosssections.library
{
    class ScoreIndicatorRender
    {
        public static double barWidth = 6;

        public static void renderHeatMap(IGraphics g, rectangle _frame, (double? dcr, double? ver, double? mcr) scores) { }
    }
}

using beamer.common.render;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam.labelicon
{
    /// <summary>
    /// sizeForSignage is static: one width for every icon.
    /// </summary>
    interface LabelIcon
    {
        void draw(IGraphics g, label_settings _settings, Vector location, Vector size, double screenSign);

        // The width a label keeps for its sign icon.
        static double sizeForSignage => 9;
    }
}

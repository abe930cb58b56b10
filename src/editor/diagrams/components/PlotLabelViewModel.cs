/*
 * Plain data for one plot label: its text, frame, screen point, label settings, and flags for
 * special, zero and on-top layout.
 */
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;

namespace ixsavo.view.design.diagrams
{
    class PlotLabelViewModel
    {
        public string Text;
        public rectangle frame;
        public bool IsSpecial = false;
        public bool isZero;
        public Vector screenPoint;
        public beamer.common.render.label_settings labelSettings;
        public bool layoutOnTop = false;
    }
}

/*
 * Holds the drawing state of a single label: its render info and style, cursor settings,
 * right-part width, error flag and the horizontal screen bounds it must stay inside.
 * adjustCenteredLabelLocation uses those bounds to shift a centred label back onto the screen.
 */
using jalrofen.vectors;
using beamer.scenarios;
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.config;
using jalrofen.numerics;
using beamer.model.material;
using ixsavo.model.design.beam;
using ixsavo.model.ixsavo.design;
using ixsavo.model.ixsavo.physics;
using Newtonsoft.Json;
using ixsavo.model.design;
using ixsavo.model.design.supports;
using ixsavo.model.design.loads;

namespace ixsavo.view.beam
{
    class LabelViewState
    {

        public label_render_info labelRenderInfo;
        public double cursorPosition;

        public double? cursorWidth = null;
        public double rightPartWidth = 0;

        public double LeftScreenBoundary;
        public double RightScreenBoundary;
        public bool DisplayErrorState = false;

        public void apply(stylesheet stylesheet)
        {
            labelRenderInfo.setStyle(stylesheet);
        }

        /// <summary>
        /// Shifts x so that a label labelSize wide, centred on x, fits between the two boundaries.
        /// The right edge is checked first, then the left. Both edges are measured from the x
        /// passed in. With bounds 0..100, x = 95 and size 20, the right edge of 105 moves x to 90.
        /// With size 120 and x = 50, the right correction gives 40, and the original left edge of
        /// -10 then adds 10, so x ends at 50.
        /// </summary>
        public void adjustCenteredLabelLocation(ref double x, double labelSize)
        {
            var rightEdge = x + labelSize / 2;
            var leftEdge = x - labelSize / 2;

            if (rightEdge > RightScreenBoundary)
            {
                x -= (rightEdge - RightScreenBoundary);
            }
            if (leftEdge < LeftScreenBoundary)
            {
                x += (LeftScreenBoundary - leftEdge);
            }

        }


    }
}

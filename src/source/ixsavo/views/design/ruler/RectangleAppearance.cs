using jalrofen.drawing;
using ixsavo.view.beam;

namespace ixsavo.view.design.ruler
{
    /// <summary>How a ruler label's text reads in its box.</summary>
    static class RectangleAppearance
    {
        /// <summary>The label's format ({0}: the value with its units) filled in with what the label shows.</summary>
        public static string getAdjustedLabel(BindableLabelController label, IG graphicsFactory, vec4 padding, string format)
        {
            var shown = (label.displayValue + " " + label.displayUnits).Trim();
            return string.Format(format ?? "{0}", shown);
        }
    }
}

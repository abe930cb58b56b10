using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.drawing;

namespace ixsavo.view.design.shapeeditor
{
    /// <summary>One curve of a vertical plot: each value over the largest magnitude shown (x) at its height over the section's half height (y, 1 top to -1 bottom), and how it is drawn.</summary>
    class plot_data
    {
        public point[] points;
        public bool signed;
        public double lineWidth;
        public color lineColor, fillColor;
    }
}

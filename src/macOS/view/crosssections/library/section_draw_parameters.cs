using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;

namespace ixsavo.view.crosssections.library
{
    /// <summary>Where a section is drawn: the bounds it must fit and the share of them (margin, in %) it fills.</summary>
    class section_draw_parameters
    {
        public double margin = 100;
        public double maxWidth, maxHeight;
        public bool fillPolyLinePath;

        public void setMaxBoundsDim(double width, double height, double scale, bool fillPolyLinePath)
        {
            maxWidth = width / scale;
            maxHeight = height / scale;
            this.fillPolyLinePath = fillPolyLinePath;
        }
    }
}

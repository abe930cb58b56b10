using System;
using System.Collections.Generic;
using System.Linq;

namespace beamer.crosssection.info
{
    static class ShapeInfoDesignation
    {
        extension(ShapeInfo shape)
        {
            /// <summary>The section's designation: its column name in the section tables (US, else SI).</summary>
            public string ColumnName => shape.designationFPS ?? shape.designationSI;
            public string name => shape.designationFPS ?? shape.designationSI;
            public string key => shape.designationFPS ?? shape.designationSI;
            public string AiscColumnName() => shape.designationFPS ?? shape.designationSI;
            /// <summary>The rotation the section was last picked at (a favourite), else none.</summary>
            public int ToFlippedI() => jalrofen.app.user_design_preferences.shared.rotationOf(shape.designationFPS ?? shape.designationSI) ?? 0;
        }
    }
}

using System;
using System.Collections.Generic;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    /// <summary>The colour a section is tinted with for its material (steel, aluminium, timber, concrete).</summary>
    static class MaterialColors
    {
        public static color? ColorForMaterial(string material)
        {
            var m = material?.ToLowerInvariant() ?? "";
            return m.Contains("steel") ? colors.SteelBlue : m.Contains("alum") ? colors.Silver : m.Contains("timber") || m.Contains("wood") ? colors.BurlyWood : m.Contains("concrete") ? colors.DarkGray : (color?)null;
        }
    }
}

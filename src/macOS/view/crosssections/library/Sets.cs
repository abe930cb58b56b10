using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using beamer.crosssection.info;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    /// <summary>Picks what to do with a key: one thing for a text, another for a number.</summary>
    static class Sets
    {
        public static void switchOn(string key, Action<string> whenText, Action<string> whenNumber)
        {
            if (double.TryParse(key, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) whenNumber(key);
            else whenText(key);
        }
    }
}

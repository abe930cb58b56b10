/*
 * Short names for white, black and transparent, taken from the drawing library's colours.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    static class Colors
    {
        public static readonly color white = colors.White, black = colors.Black, transparent = colors.Transparent;
    }
}

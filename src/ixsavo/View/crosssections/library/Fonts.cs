/*
 * The properties panel label gets a new bold size-11 font on each read, with its family name left
 * empty.
 */
using System.Collections.Generic;
using System.Linq;
using jalrofen.drawing;
using jalrofen.numerics;

namespace ixsavo.view.crosssections.library
{
    static class Fonts { public static class Layout { public static Font design_properties_panel_label => new Font("", 11, FontStyle.Bold, null); } }
}

/*
 * How joined line segments meet: a sharp miter, a rounded join, or a cut-off bevel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace jalrofen.drawing
{
    enum line_join_style { miter, round, bevel }
}

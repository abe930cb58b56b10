using System;

namespace jalrofen.drawing.functions
{
    /// <summary>The rectangle drawing functions the equations page names (using static).</summary>
    static class drawrect { }
}

using System;

namespace jalrofen.app
{
    /// <summary>The number display options the equations page names (using static).</summary>
    static class number_display_options { }
}

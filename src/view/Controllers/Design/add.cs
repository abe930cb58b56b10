using System;

namespace jalrofen.vectors.functions
{
    /// <summary>The vector functions the cards name (using static).</summary>
    static class add { }
}

using System;
using System.Linq;
using jalrofen.drawing;

namespace ixsavo.view.design.shapeeditor
{
    /// <summary>Points a path is scaled about.</summary>
    static class vertex
    {
        public static readonly point zero = new point(0, 0);
    }
}

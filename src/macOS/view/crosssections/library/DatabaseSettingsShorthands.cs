using System;
using System.IO;
using System.Linq;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    static class DatabaseSettingsShorthands
    {
        /// <summary>The rectangle with the padding taken off each side.</summary>
        public static rectangle padded_evenly(this rectangle r, double padding) =>
            new rectangle(r.x + padding, r.y + padding, r.width - 2 * padding, r.height - 2 * padding);
    }
}

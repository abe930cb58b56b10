using System.Collections.Generic;
using System.Linq;

namespace ixsavo.view.materiallibrary {
    /// <summary>The room a screen keeps free at its edges on a target (a window's title bar).</summary>
    class safe_area_insets {
        public double bottom;
    }
}

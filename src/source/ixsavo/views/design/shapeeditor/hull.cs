using System;
using System.Linq;

namespace ixsavo.view.design.shapeeditor
{
    /// <summary>Where a path turns about: the vertex its coordinates start from (a section's own origin).</summary>
    enum hull { from_vertex }
}

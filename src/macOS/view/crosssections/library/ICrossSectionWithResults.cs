using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;

namespace ixsavo.view.crosssections.library
{
    /// <summary>A section that carries results of its own (a badge shows them).</summary>
    interface ICrossSectionWithResults
    {
        /// <summary>
        /// Get-only: callers read the container but cannot replace it through this interface.
        /// </summary>
        section_results result_container { get; }
    }
}

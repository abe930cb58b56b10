using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ixsavo.view.crosssections.library
{
    /// <summary>How the corners of a drawn section are smoothed.</summary>
    enum SignalProcessing { None, Bezier }
}

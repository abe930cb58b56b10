using System;
using System.Collections.Generic;

namespace ixsavo.view.crosssections.library
{
    /// <summary>The library screen's state (the section it shows), with listeners told when it changes.</summary>
    static class Web_app { public static readonly library_app context = new library_app(); }
}

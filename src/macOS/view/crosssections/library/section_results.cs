/*
 * Holds results by name in one dictionary; its values are untyped, so readers must cast them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ixsavo.view.crosssections.library
{
    class section_results
    {
        public readonly Dictionary<string, object> resultsDictionary = new Dictionary<string, object>();
    }
}

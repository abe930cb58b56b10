/*
 * Drops null entries and returns the rest, in their order, as a new array.
 */
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.view.materiallibrary {
    static class PortableViewArrays {
        /// <summary>The views that are there.</summary>
        public static T[] filter_isNotNull<T>(this IEnumerable<T> views) where T : class => views.Where(v => v != null).ToArray();
    }
}

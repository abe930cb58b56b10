/*
 * Builds a lookup from each string key to its position in the sequence.
 */
using System.Collections.Generic;

namespace dc.lib.collections {
    static class CollectionExtensions {
        /// <summary>Each key with its position in the sequence.</summary>
        public static Dictionary<string, int> Index(this IEnumerable<string> keys) {
            var index = new Dictionary<string, int>();
            var i = 0;
            foreach (var key in keys) {
                // A repeated key keeps its last position: a, b, a gives a → 2 and b → 1.
                index[key] = i++;
            }
            return index;
        }
    }
}

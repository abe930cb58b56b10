/*
 * List extensions for resizing to default slots and inserting at the front, plus an eager map
 * whose ToList applies f to each element at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.drawing;

namespace jalrofen.view.math
{
    static class ElementLists
    {
        /// <summary>The list holds count default elements.</summary>
        public static void initWithCount<T>(this List<T> list, int count)
        {
            list.Clear();
            list.AddRange(Enumerable.Repeat(default(T), count));
        }

        /// <summary>
        /// Order is kept: prepending [a, b] to [c] gives [a, b, c].
        /// </summary>
        public static void prependElements<T>(this List<T> list, IEnumerable<T> elements) => list.InsertRange(0, elements);

        public static List<R> map<T, R>(this IEnumerable<T> elements, Func<T, R> f) => elements.Select(f).ToList();
    }
}

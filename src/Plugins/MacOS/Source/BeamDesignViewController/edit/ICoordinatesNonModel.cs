using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.drawing;

namespace jalrofen.view.math
{
    /// <summary>A point a view draws (not a model's): where a section's view marks it.</summary>
    interface ICoordinatesNonModel
    {
        point location { get; }
        /// <summary>A copy of its own (one per copy: copies maps what was copied to its copy).</summary>
        object clone(Dictionary<object, object> copies);
    }

    class Coordinates : ICoordinatesNonModel
    {
        public point location { get; }

        public Coordinates(point location) { this.location = location; }

        public object clone(Dictionary<object, object> copies)
        {
            if (!copies.TryGetValue(this, out object copy))
                copies[this] = copy = new Coordinates(location);
            return copy;
        }
    }

    static class ElementLists
    {
        /// <summary>The list holds count default elements.</summary>
        public static void initWithCount<T>(this List<T> list, int count)
        {
            list.Clear();
            list.AddRange(Enumerable.Repeat(default(T), count));
        }

        public static void prependElements<T>(this List<T> list, IEnumerable<T> elements) => list.InsertRange(0, elements);

        public static List<R> map<T, R>(this IEnumerable<T> elements, Func<T, R> f) => elements.Select(f).ToList();
    }
}

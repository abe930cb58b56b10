/*
 * Reads a Maybe's value, or the given fallback when it holds none.
 */
using System;
using System.Linq;

namespace ixsavo.view.design.shapeeditor
{
    static class MaybeValues
    {
        public static T getOrDefault<T>(this ixsavo.model.Maybe<T> maybe, T fallback) => maybe.hasValue ? maybe.value : fallback;
    }
}

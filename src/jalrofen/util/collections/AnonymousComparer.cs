/*
 * Adapts a delegate to IComparer<T> so that a lambda can drive sorting. Compare returns the
 * delegate's result unchanged, and a negative result puts x first.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalrofen.util.collections {
    class AnonymousComparer<T> : IComparer<T> {
        readonly Func<T, T, int> comparer;

        public AnonymousComparer(Func<T, T, int> comparer) {
            this.comparer = comparer;
        }

        public int Compare(T x, T y) {
            return comparer(x, y);
        }
    }
}

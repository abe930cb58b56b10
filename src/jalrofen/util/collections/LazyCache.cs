/*
 * Pairs a dictionary cache with a key-to-value factory that is set from outside. clear empties the
 * cached entries but keeps the factory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalrofen.util.collections {

    public class LazyCache<KEY, VALUE> {
        readonly Dictionary<KEY, VALUE> cache = new Dictionary<KEY, VALUE>();

        private Func<KEY, VALUE> _factory;
        public Func<KEY, VALUE> factory {
            [MethodImpl(MethodImplOptions.NoInlining)] set { _factory = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clear() {
            cache.Clear();
        }
    }
}

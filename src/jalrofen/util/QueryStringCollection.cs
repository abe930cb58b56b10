/*
 * Holds string key/value pairs in a dictionary that callers see as a live reference. Subclasses
 * may replace the whole dictionary, and the indexer writes single entries.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalrofen.util {
    public class QueryStringCollection {

        private Dictionary<string, string> _data = new Dictionary<string, string>();

        public Dictionary<string, string> data {
        [MethodImpl(MethodImplOptions.NoInlining)] get {
                return _data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] protected set {
                _data = value;
            }
        }

        public string this[string key] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Adds a new key or overwrites an existing one, so a repeated key keeps the last
                // value; a null key throws.
                if (_data.ContainsKey(key))
                    _data[key] = value;
                else
                    _data.Add(key, value);

            }
        }
    }
}

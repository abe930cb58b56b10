/*
 * Maps each key to a whole List of values in one dictionary. Every write path, the indexer and
 * both Add overloads, assigns the list directly, so adding an existing key replaces its list
 * instead of throwing or appending. Keys, Values and Count read straight through to the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalrofen.util.collections {
    class ListDictionary<TKey, TValue> {
        readonly Dictionary<TKey, List<TValue>> data = new Dictionary<TKey, List<TValue>>();
        public ICollection<TKey> Keys {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return data.Keys; }
        }
        public ICollection<List<TValue>> Values {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return data.Values; }
        }

        public List<TValue> this[TKey key] {
            [MethodImpl(MethodImplOptions.NoInlining)] set { data[key] = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(TKey key, List<TValue> value) {
            data[key] = value;
        }

        public int Count {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return data.Count; }
        }
        public bool IsReadOnly {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return false; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(KeyValuePair<TKey, List<TValue>> item) {
            data[item.Key] = item.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear() {
            data.Clear();
        }
        /// <summary>
        /// Goes through Dictionary's explicit ICollection interface, which copies the pairs
        /// starting at arrayIndex and throws if the array is too short.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(KeyValuePair<TKey, List<TValue>>[] array, int arrayIndex) {
            ((ICollection<KeyValuePair<TKey, List<TValue>>>)data).CopyTo(array, arrayIndex);
        }
    }
}

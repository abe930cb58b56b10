/*
 * Turns entries grouped by category into a key-to-int lookup for a sectioned list view, keeping
 * the category keys and the total entry count.
 */
using dc.lib.collections;
using System.Collections.Generic;
using System.Linq;

namespace jalrofen.apps.view {
    class ListViewWithHeadersSource<CATEGORY,ENTRY> {
        private readonly Dictionary<string, int> lookupByKey;
        private readonly int count;
        private readonly CATEGORY[] keys;

        public int Count => count;
        public CATEGORY[] Keys => keys;

        /// <summary>
        /// Groups the triples by category, keeping each entry's name and value in input order, then
        /// hands the dictionary to the other constructor.
        /// </summary>
        public ListViewWithHeadersSource((CATEGORY, string, ENTRY)[] data) :this (data.GroupBy(_ => _.Item1).ToDictionary(group => group.Key, group => group.Select(_ => (_.Item2, _.Item3)).ToArray())) { }

        public ListViewWithHeadersSource(Dictionary<CATEGORY, (string,ENTRY)[]> data) {
            // Each entry is keyed as category:name, e.g. Beams:B1.
            this.lookupByKey = data.SelectMany(entry => entry.Value.Select(_ => $"{entry.Key}:{_.Item1}")).Index();
            // Totals the entries across all categories.
            this.count = data.Sum(_ => _.Value.Length);
            this.keys = data.Keys.ToArray();
        }
    }
}

/*
 * Describes one column keyed by a value of type T, with its index, optional units and adjustment,
 * ColumnInfo settings and flags.
 */
using Jalrofen.Conversions;
using YamlDotNet.Serialization;
using beamer.common;
using jalrofen.numerics;

namespace beamer.model.db
{
    class TableColumnInfo<T>
    {
        public T key;
        public int index;
        public unit_info? units;
        public double? adjustment;
        public ColumnInfo columnConfig;
        public bool isParsedInfo;
        public bool isDisabled;

        /// <summary>The column's name in the table header.</summary>
        public string name => key?.ToString();

        /// <summary>
        /// Returns the declared type argument, not key's runtime type, so a
        /// TableColumnInfo&lt;object&gt; holding a string reports object.
        /// </summary>
        public System.Type type => typeof(T);
    }
}

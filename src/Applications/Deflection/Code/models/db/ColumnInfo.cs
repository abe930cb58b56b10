/*
 * Public, unchecked fields describing one table column: its name text, an optional unit, and
 * string, disabled and system flags.
 */
using Jalrofen.Conversions;
using YamlDotNet.Serialization;
using beamer.common;
using jalrofen.numerics;

namespace beamer.model.db
{
    class ColumnInfo
    {
        public unit_info? unitType;
        public string column;
        public bool isString;
        public bool isDisabled;
        public bool isSystem;
    }
}

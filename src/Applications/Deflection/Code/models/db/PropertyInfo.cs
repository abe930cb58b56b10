/*
 * Pairs an optional shape_property_key with the ColumnInfo entries for it and an optional
 * measurement type, all as public unchecked fields.
 */
using System.Numerics;
using Jalrofen.Conversions;
using YamlDotNet.Serialization;
using beamer.model.db;
using beamer.common;
using Model;
using jalrofen.numerics;

namespace beamer.model.db
{
    class PropertyInfo
    {
        public shape_property_key? key;
        public ColumnInfo[] columns;
        public MeasurementType? measurementType;
    }
}

/*
 * Declares the unit tables: a shared map from each measurement type to its units and their data,
 * custom unit entries, semantic-to-type lookups and the angle units.
 */
using System.Collections.Generic;
using Foundation;

using jalrofen.app;
using jalrofen.utils;

namespace jalrofen.numerics
{
    using StringToUnitInfoDict = Dictionary<string, unit_info>;
    using StringToUnitInfoDataDict = Dictionary<unit_info, unit_info_data>;

    class AvailableUnits : Dictionary<MeasurementType, StringToUnitInfoDataDict>
    {
        private static readonly AvailableUnits instance = new AvailableUnits();
        /// <summary>
        /// Every caller gets the same instance, and nothing in this class adds entries to it.
        /// </summary>
        static public AvailableUnits all { get => instance; }
    }

    static class CustomUnits
    {
        /// <summary>
        /// Both properties return the default value of unit_info_data.
        /// </summary>
        internal static unit_info_data EuALUnits => default(unit_info_data);
        internal static unit_info_data EuAGUnits => default(unit_info_data);
    }

    static class UnitSemanticExtensions
    {
        public static readonly Dictionary<string, MeasurementType> unitSemanticToMeasurementType;
        static readonly Dictionary<MeasurementType, string> measurementTypeToUnitSemantic;
    }

    static class AngleUnits
    {
        /// <summary>
        /// Builds a new two-element array on each call, so changing the array leaves Radian and
        /// Degree as they are.
        /// </summary>
        public static unit_info_data[] All => new[] { Radian, Degree };
        static public unit_info_data Radian { get; }
        static public unit_info_data Degree { get; }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace jalrofen.numerics;

/// <summary>
/// Values are kept in internal units: each measurement type's reference unit (ReferenceConversion 1: m, N, Pa,
/// m4, N.m, N/m, N/m3...), the first unit of its table.
/// </summary>
static class UnitConversions
{
	/// <summary>The units of each measurement type, in their table's order (the reference unit first).</summary>
	public static readonly Dictionary<MeasurementType, unit_info_data[]> unitsByType =
		Units.UnitInfoDataByUnit.Values.GroupBy(u => u.measurementType.Value).ToDictionary(g => g.Key, g => g.ToArray());

	/// <summary>A value in <paramref name="units"/> in internal units.</summary>
	public static double toInternalUnits(double value, unit_info units)
	{
		var factor = units.data.Value.ReferenceConversion;
		return value * factor.numerator / factor.denominator;
	}

	/// <summary>A value in internal units in <paramref name="units"/>.</summary>
	public static double fromInternalUnits(double value, unit_info units) => value / units.data.Value.ReferenceConversion;
}

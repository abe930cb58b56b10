/*
 * Builds the catalog of moment units with factors in newton-meters per unit. The kilogram and
 * imperial entries multiply a force factor from ForceUnits by a length factor from LengthUnits,
 * and kilogram-meters count the kilogram as 9.80665 N.
 */
namespace jalrofen.numerics;

internal static class MomentUnits
{
	static unit_info_data unit(string key, RationalNumber factor)
	{
		(string longId, string shortId) = key switch {
			"N.m" => ("newton-meters", "N.m"),
			"kN.m" => ("kilonewton-meters", "kN.m"),
			"kg.m" => ("kilogram-meters", "kg.m"),
			"lb.ft" => ("pound-feet", "lb.ft"),
			"lb.in" => ("pound-inches", "lb.in"),
			"kip.ft" => ("kip-feet", "kip.ft"),
			_ => throw new System.InvalidOperationException($"Unit '{key}' is missing localization")
		};

		return new unit_info_data() { key = new unit_info() { nameId = key }, legacyLongId = longId, legacyShortId = shortId, measurementType = MeasurementType.Moment, ReferenceConversion = factor };
	}

	public static unit_info_data[] All => new[] {
		NewtonMeter, KiloNewtonMeter, KilogramMeter, PoundFoot, PoundInch, KipFoot
	};

	public static unit_info_data NewtonMeter => unit("N.m", 1);
	public static unit_info_data KiloNewtonMeter => unit("kN.m", 1000);
	public static unit_info_data KilogramMeter => unit("kg.m", ForceUnits.NEWTONS_PER_KILOGRAM);
	public static unit_info_data PoundFoot => unit("lb.ft", ForceUnits.NEWTONS_PER_POUND * LengthUnits.METERS_PER_FOOT);
	/// <summary>
	/// Pound-inches use the inch: 4.4482216 × 0.0254 ≈ 0.11298 N·m.
	/// </summary>
	public static unit_info_data PoundInch => unit("lb.in", ForceUnits.NEWTONS_PER_POUND * LengthUnits.METERS_PER_INCH);
	/// <summary>
	/// Kip-feet: 4.4482216 × 1000 × 0.3048 ≈ 1355.82 N·m, and the product keeps denominator 1.
	/// </summary>
	public static unit_info_data KipFoot => unit("kip.ft", ForceUnits.NEWTONS_PER_POUND * 1000 * LengthUnits.METERS_PER_FOOT);
}

/*
 * Builds the catalog of force-per-length units, each a new unit_info_data of type ForcePerLength
 * whose factor is newtons per meter per unit; unit throws for a key it has no ids for.
 */
namespace jalrofen.numerics;

internal static class ForceDensityUnits
{
	static unit_info_data unit(string key, RationalNumber factor)
	{
		(string longId, string shortId) = key switch {
			"N/m" 		=> ("newtons-per-meter", "N/m"),
			"kN/m" 		=> ("kilonewtons-per-meter", "kN/m"),
			"kg/m" 		=> ("kilograms-per-meter", "kg/m"),
			"lb/ft" 	=> ("pounds-per-foot", "lb/ft"),
			"kip/ft" 	=> ("kips-per-foot", "kip/ft"),
			_ => throw new System.InvalidOperationException($"Unit '{key}' is missing localization")
		};

		return new unit_info_data() { key = new unit_info() { nameId = key }, legacyLongId = longId, legacyShortId = shortId, measurementType = MeasurementType.ForcePerLength, ReferenceConversion = factor };
	}

	public static unit_info_data[] All => new[] {
		NewtonPerMeter, KiloNewtonPerMeter, KilogramPerMeter, PoundPerFoot, KipPerFoot,
	};

	public static unit_info_data NewtonPerMeter => unit("N/m", 1);
	public static unit_info_data KiloNewtonPerMeter => unit("kN/m", 1000);
	/// <summary>
	/// kg/m counts the kilogram as a force, so its factor is NEWTONS_PER_KILOGRAM, 9.80665 N/m.
	/// </summary>
	public static unit_info_data KilogramPerMeter => unit("kg/m", ForceUnits.NEWTONS_PER_KILOGRAM);
	public static unit_info_data PoundPerFoot => unit("lb/ft", ForceUnits.NEWTONS_PER_POUND / LengthUnits.METERS_PER_FOOT);
	/// <summary>
	/// A kip is 1000 pounds spread over a foot: 4.4482216 × 1000 / 0.3048 ≈ 14593.9 N/m, kept as
	/// numerator 4448.2216 over denominator 0.3048.
	/// </summary>
	public static unit_info_data KipPerFoot => unit("kip/ft", ForceUnits.NEWTONS_PER_POUND * 1000 / LengthUnits.METERS_PER_FOOT);

}

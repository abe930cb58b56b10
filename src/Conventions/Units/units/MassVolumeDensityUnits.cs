/*
 * Builds the catalog of weight-per-volume units with factors in newtons per cubic meter per unit;
 * kilograms per cubic meter count the kilogram as a force of 9.80665 N.
 */
namespace jalrofen.numerics;

internal static class MassVolumeDensityUnits
{
	static unit_info_data unit(string key, RationalNumber factor)
	{
		(string longId, string shortId) = key switch {
			"kg/m3" => ("kilograms-per-cubic-meter", "kg/m<sup>3</sup>"),
			"N/m3"	=> ("newtons-per-cubic-meter", "N/m<sup>3</sup>"),
			"pcf"	=> ("pounds-per-cubic-foot", "lb/ft<sup>3</sup>"),
			_ => throw new System.InvalidOperationException($"Unit '{key}' is missing localization")
		};

		return new unit_info_data() { key = new unit_info() { nameId = key }, legacyLongId = longId, legacyShortId = shortId, measurementType = MeasurementType.AreaMassDensity, ReferenceConversion = factor };
	}

	public static unit_info_data[] All => new[] {
		NewtonsPerCubicMeter, KilogramsPerCubicMeter, PoundsPerCubicFoot,
	};

	public static unit_info_data NewtonsPerCubicMeter => unit("N/m3", 1);
	public static unit_info_data KilogramsPerCubicMeter => unit("kg/m3", ForceUnits.NEWTONS_PER_KILOGRAM);
	/// <summary>
	/// Pounds per cubic foot: 4.4482216 / 0.3048³ = 4.4482216 / 0.028316846592 ≈ 157.09 N/m³.
	/// </summary>
	public static unit_info_data PoundsPerCubicFoot => unit("pcf", ForceUnits.NEWTONS_PER_POUND / LengthUnits.METERS_PER_FOOT.pow(3));

}

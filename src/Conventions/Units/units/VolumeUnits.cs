/*
 * Builds the catalog of volume units, each a new unit_info_data of type Volume whose factor is
 * cubic meters per unit. The imperial factors cube the inch constant, and unit throws for unknown
 * keys.
 */
namespace jalrofen.numerics;

internal static class VolumeUnits
{
	static unit_info_data unit(string key, RationalNumber factor)
	{
		(string longId, string shortId) = key switch {
			"m3" => ("cubic-meters", "m<sup>3</sup>"),
			"cm3" => ("cubic-centimeters", "cm<sup>3</sup>"),
			"mm3" => ("cubic-millimeters", "mm<sup>3</sup>"),
			"in3" => ("cubic-inches", "in<sup>3</sup>"),
			"ft3" => ("cubic-feet", "ft<sup>3</sup>"),
			"cyd" => ("cubic-yards", "cu yd"),
			_ => throw new System.InvalidOperationException($"Unit '{key}' is missing localization")
		};

		return new unit_info_data() { key = new unit_info() { nameId = key }, legacyLongId = longId, legacyShortId = shortId, measurementType = MeasurementType.Volume, ReferenceConversion = factor };
	}

	public static unit_info_data[] All => new[] {
		Meter, Centimeter, Millimeter, Inch, Foot, Yard,
	};

	public static unit_info_data Meter => unit("m3", 1);
	public static unit_info_data Centimeter => unit("cm3", 1/1000000.0);
	public static unit_info_data Millimeter => unit("mm3", 1/1000000000.0);
	/// <summary>
	/// Cubic inch: 0.0254³ = 1.6387064e-5 m³.
	/// </summary>
	public static unit_info_data Inch => unit("in3", LengthUnits.METERS_PER_INCH.pow(3));
	public static unit_info_data Foot => unit("ft3", LengthUnits.METERS_PER_FOOT.pow(3));
	/// <summary>
	/// Cubic yard: (0.0254 × 36)³ = 0.9144³ ≈ 0.764555 m³.
	/// </summary>
	public static unit_info_data Yard => unit("cyd", (LengthUnits.METERS_PER_INCH * 36).pow(3));
}

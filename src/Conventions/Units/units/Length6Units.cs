/*
 * Builds the catalog of length-to-the-sixth units with factors in meters⁶ per unit; a key missing
 * from unit's switch throws InvalidOperationException.
 */
namespace jalrofen.numerics;

internal static class Length6Units
{
	static unit_info_data unit(string key, RationalNumber factor)
	{
		(string longId, string shortId) = key switch {
			"m6" => ("meters-to-the-sixth", "m<sup>6</sup>"),
			"cm6" => ("centimeters-to-the-sixth", "cm<sup>6</sup>"),
			"mm6" => ("millimeters-to-the-sixth", "mm<sup>6</sup>"),
			"in6" => ("inches-to-the-sixth", "in<sup>6</sup>"),
			_ => throw new System.InvalidOperationException($"Unit '{key}' is missing localization")
		};

		return new unit_info_data() { key = new unit_info() { nameId = key }, legacyLongId = longId, legacyShortId = shortId, measurementType = MeasurementType.Length6, ReferenceConversion = factor };
	}

	public static unit_info_data[] All => new[] {
		Meter, Centimeter, Millimeter, Inch,
     };

	public static unit_info_data Meter => unit("m6", 1);
	public static unit_info_data Centimeter => unit("cm6", 1/1000000000000.0);
	/// <summary>
	/// One millimeter is 1e-3 m, so 1 mm⁶ is (1e-3)⁶ = 1e-18 m⁶. The implicit conversion stores
	/// that double as the numerator over 1.
	/// </summary>
	public static unit_info_data Millimeter => unit("mm6", 1/1000000000000000000.0);
	public static unit_info_data Inch => unit("in6", LengthUnits.METERS_PER_INCH.pow(6));
}

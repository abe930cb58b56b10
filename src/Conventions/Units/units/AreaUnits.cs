/*
 * Builds the catalog of area units. Each property calls unit, which looks up the key's long and
 * short ids and wraps them, with the factor, in a new unit_info_data of type Area. Square meters
 * have factor 1, and every other factor is square meters per unit.
 */
namespace jalrofen.numerics;

internal static class AreaUnits
{
	/// <summary>
	/// A key with no entry in the switch throws InvalidOperationException, so each key used below
	/// needs a case here.
	/// </summary>
	static unit_info_data unit(string key, RationalNumber factor)
	{
		(string longId, string shortId) = key switch {
			"m2" => ("square-meters", "m<sup>2</sup>"),
			"cm2" => ("square-centimeters", "cm<sup>2</sup>"),
			"mm2" => ("square-millimetes", "mm<sup>2</sup>"),
			"in2" => ("square-inches", "in<sup>2</sup>"),
			"ft2" => ("square-feet", "ft<sup>2</sup>"),
			"sqyd" => ("square-yards", "sq yd"),
			_ => throw new System.InvalidOperationException($"Unit '{key}' is missing localization")
		};

		return new unit_info_data() { key = new unit_info() { nameId = key }, legacyLongId = longId, legacyShortId = shortId, measurementType = MeasurementType.Area, ReferenceConversion = factor };
	}

	public static unit_info_data[] All => new[] {
		Meter ,Centimeter, Millimeter, Inch, Foot, Yard,
	};

	public static unit_info_data Meter => unit("m2", 1);
	public static unit_info_data Centimeter => unit("cm2", 1/10000.0);
	public static unit_info_data Millimeter => unit("mm2", 1/1000000.0);
	public static unit_info_data Inch => unit("in2", LengthUnits.METERS_PER_INCH.pow(2));
	public static unit_info_data Foot => unit("ft2", LengthUnits.METERS_PER_FOOT.pow(2));
	/// <summary>
	/// A yard is 36 inches, so the factor is (0.0254 × 36)² = 0.9144² = 0.83612736 m² per square
	/// yard.
	/// </summary>
	public static unit_info_data Yard => unit("sqyd", (LengthUnits.METERS_PER_INCH * 36).pow(2));

}

/*
 * Builds the catalog of moment-of-inertia units (length to the fourth power). Each is a new
 * unit_info_data with a factor in meters⁴ per unit, and unit throws for a key it has no ids for.
 */
namespace jalrofen.numerics;

internal static class InertiaUnits
{
	static unit_info_data unit(string key, RationalNumber factor)
	{
		(string longId, string shortId) = key switch {
			"m4" => ("meters-to-the-fourth", "m<sup>4</sup>"),
			"cm4" => ("centimeters-to-the-fourth", "cm<sup>4</sup>"),
			"mm4" => ("millimeters-to-the-fourth", "mm<sup>4</sup>"),
			"in4" => ("inches-to-the-fourth", "in<sup>4</sup>"),
			"ft4" => ("feet-to-the-fourth", "ft<sup>4</sup>"),
			_ => throw new System.InvalidOperationException($"Unit '{key}' is missing localization")
		};

		return new unit_info_data() { key = new unit_info() { nameId = key }, legacyLongId = longId, legacyShortId = shortId, measurementType = MeasurementType.MomentOfInertia, ReferenceConversion = factor };
	}

	public static unit_info_data[] All => new[] {
		Meter, Centimeter, Millimeter, Inch, Foot,
     };

	public static unit_info_data Meter => unit("m4", 1);
	public static unit_info_data Centimeter => unit("cm4", 1/100000000.0);
	public static unit_info_data Millimeter => unit("mm4", 1/1000000000000.0);
	/// <summary>
	/// The fourth power of the inch factor, 0.0254⁴ ≈ 4.1623e-7 m⁴ per in⁴; pow raises numerator
	/// and denominator alike.
	/// </summary>
	public static unit_info_data Inch => unit("in4", LengthUnits.METERS_PER_INCH.pow(4));
	public static unit_info_data Foot => unit("ft4", LengthUnits.METERS_PER_FOOT.pow(4));
}

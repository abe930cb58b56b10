/*
 * Builds the catalog of length units with factors in meters per unit. It also defines the foot and
 * inch constants that the area, volume and other catalogs raise to powers or combine with force
 * factors.
 */
namespace jalrofen.numerics;

internal static class LengthUnits
{
	static unit_info_data unit(string key, RationalNumber factor)
	{
		(string longId, string shortId) = key switch {
			"m"		=> ("meters", "m"),
			"cm"	=> ("centimeters", "cm"),
			"mm"	=> ("millimeters", "mm"),
			"ft"	=> ("feet", "ft"),
			"in"	=> ("inches", "in"),
			"yd"	=> ("yards", "yd"),
			_ => throw new System.InvalidOperationException($"Unit '{key}' is missing localization")
		};

		return new unit_info_data() { key = new unit_info() { nameId = key }, legacyLongId = longId, legacyShortId = shortId, measurementType = MeasurementType.Length, ReferenceConversion = factor };
	}

	/// <summary>
	/// These are properties, so every read builds a new RationalNumber, here 0.3048 over 1; nothing
	/// caches them.
	/// </summary>
	public static RationalNumber METERS_PER_FOOT => new RationalNumber(0.3048, 1);
	public static RationalNumber METERS_PER_INCH => new RationalNumber(0.0254, 1);
	public static unit_info_data[] All => new[] {
		Meter, Centimeter, Millimeter, Foot, Inch, Yard
     };

	public static unit_info_data Meter => unit("m", 1);
	public static unit_info_data Centimeter => unit("cm", 1/100.0);
	public static unit_info_data Millimeter => unit("mm", 1/ 1000.0);
	public static unit_info_data Foot => unit("ft", LengthUnits.METERS_PER_FOOT);
	public static unit_info_data Inch => unit("in", LengthUnits.METERS_PER_INCH);
	/// <summary>
	/// 36 inches make a yard: 0.0254 × 36 = 0.9144 m.
	/// </summary>
	public static unit_info_data Yard => unit("yd", LengthUnits.METERS_PER_INCH * 36);
}

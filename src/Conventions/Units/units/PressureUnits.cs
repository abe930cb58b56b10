/*
 * Builds the catalog of pressure units with factors in pascals per unit. The imperial units derive
 * from PASCALS_PER_PSI, and kg/cm² counts the kilogram as a force.
 */
namespace jalrofen.numerics;

internal static class PressureUnits
{
	static unit_info_data unit(string key, RationalNumber factor)
	{
		(string longId, string shortId) = key switch {
			"Pa" 	=> ("pascals", "Pa"),
			"kPa"	=> ("kilopascals", "kPa"),
			"MPa"	=> ("megapascals", "MPa"),
			"GPa"	=> ("gigapascals", "GPa"),
			"psi"	=> ("pounds-per-square-inch", "psi"),
			"ksi"	=> ("kips-per-square-inch", "ksi"),
			"kg/cm2"	=> ("kilograms-per-square-centimeter", "kg/cm<sup>2</sup>"),
			_ => throw new System.InvalidOperationException($"Unit '{key}' is missing localization")
		};

		return new unit_info_data() { key = new unit_info() { nameId = key }, legacyLongId = longId, legacyShortId = shortId, measurementType = MeasurementType.Pressure, ReferenceConversion = factor };
	}

	/// <summary>
	/// One pound spread over a square inch: 4.4482216 / 0.0254² = 4.4482216 / 0.00064516 ≈ 6894.76
	/// Pa, held as numerator over 0.00064516.
	/// </summary>
	internal static RationalNumber PASCALS_PER_PSI => ForceUnits.NEWTONS_PER_POUND / LengthUnits.METERS_PER_INCH.pow(2);

	public static unit_info_data[] All => new[] {
		Pa, Kpa, Mpa, Gpa, Psi, Ksi, KgCm2
	};

	public static unit_info_data Pa => unit("Pa", 1);
	public static unit_info_data Kpa => unit("kPa", 1000);
	public static unit_info_data Mpa => unit("MPa", 1000000);
	public static unit_info_data Gpa => unit("GPa", 1000000000);
	public static unit_info_data Psi => unit("psi", PASCALS_PER_PSI);
	public static unit_info_data Ksi => unit("ksi", PASCALS_PER_PSI * 1000);
	/// <summary>
	/// A kilogram-force on a square centimeter (1e-4 m²) gives 9.80665 × 10000 = 98066.5 Pa.
	/// </summary>
	public static unit_info_data KgCm2 => unit("kg/cm2", ForceUnits.NEWTONS_PER_KILOGRAM * 10000);
}

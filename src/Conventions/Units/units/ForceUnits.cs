/*
 * Builds the catalog of force units with factors in newtons per unit. It also exposes the pound
 * and kilogram constants that the other catalogs combine into their own factors. Kilogram and ton
 * count mass units as forces of 9.80665 N per kilogram, and the imperial units are multiples of
 * the pound.
 */
namespace jalrofen.numerics;

internal static class ForceUnits
{
	static unit_info_data unit(string key, RationalNumber factor)
	{
		(string longId, string shortId) = key switch {
			"N"			=> ("newtons", "N"),
			"kN"		=> ("kilonewtons", "kN"),
			"kg"		=> ("kilograms", "kg"),
			"lb"		=> ("pounds", "lb"),
			"kip"		=> ("kips", "kip"),
			"ton"		=> ("tons", "tn"),
			"short-ton"	=> ("short-tons", "tn [s]"),
			"long-ton"	=> ("long-tons", "tn [l]"),
			_ => throw new System.InvalidOperationException($"Unit '{key}' is missing localization")
		};

		return new unit_info_data() { key = new unit_info() { nameId = key }, legacyLongId = longId, legacyShortId = shortId, measurementType = MeasurementType.Force, ReferenceConversion = factor };
	}

	public static RationalNumber NEWTONS_PER_POUND => new RationalNumber(4.4482216, 1);
	public static RationalNumber NEWTONS_PER_KILOGRAM => new RationalNumber(9.80665, 1);
	/// <summary>
	/// A pound's mass in kilograms, taken as the ratio of the two weights: 4.4482216 / 9.80665 ≈
	/// 0.45359.
	/// </summary>
	public static RationalNumber KG_PER_POUND => NEWTONS_PER_POUND / NEWTONS_PER_KILOGRAM;
	public static unit_info_data[] All => new[] {
		Newton, KiloNewton, Kilogram, Ton, Pound, Kip, ShortTon, LongTon
	};

	public static unit_info_data Newton => unit("N", 1);
	public static unit_info_data KiloNewton => unit("kN", 1000);
	public static unit_info_data Kilogram => unit("kg", NEWTONS_PER_KILOGRAM);
	public static unit_info_data Ton => unit("ton", 1000 * NEWTONS_PER_KILOGRAM);
	public static unit_info_data Pound => unit("lb", NEWTONS_PER_POUND);
	public static unit_info_data Kip => unit("kip", 1000 * NEWTONS_PER_POUND);
	/// <summary>
	/// Short and long tons are 2000 and 2240 pounds; for example, 2000 × 4.4482216 = 8896.4432 N.
	/// </summary>
	public static unit_info_data ShortTon => unit("short-ton", 2000 * NEWTONS_PER_POUND);
	public static unit_info_data LongTon => unit("long-ton", 2240 * NEWTONS_PER_POUND);
}

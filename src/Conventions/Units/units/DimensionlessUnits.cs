/*
 * Supplies the single unit for plain numbers, key "x", with factor 1 and the same long id for both
 * legacy ids; any other key passed to unit throws.
 */
namespace jalrofen.numerics;

internal static class DimensionlessUnits
{
	static unit_info_data unit(string key)
	{
		string longId = key switch {
			"x" => "dimensionless",
			_ => throw new System.InvalidOperationException($"Unit '{key}' is missing localization")
		};

		return new unit_info_data() { key = new unit_info() { nameId = key }, legacyLongId = longId, legacyShortId = longId, measurementType = MeasurementType.Dimensionless, ReferenceConversion = 1 };
	}

	public static unit_info_data[] All => new[] {
		Dimensionless,
	};

	public static unit_info_data Dimensionless => unit("x");

}

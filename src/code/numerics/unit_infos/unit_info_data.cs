/*
 * Describes one unit: its key, measurement type, family, display text, conversion factor and
 * legacy ids.
 */
namespace jalrofen.numerics;

internal struct unit_info_data
{
	public unit_info key;

	public MeasurementType? measurementType;

	public UnitFamily? Family;

	public string Display;

	public RationalNumber ReferenceConversion;

	public string legacyLongId;
	public string legacyShortId;
}

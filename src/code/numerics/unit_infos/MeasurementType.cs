namespace jalrofen.numerics;

/// <summary>
/// What a value measures; the unit tables (Conventions/Units/units) group their units by it.
/// </summary>
internal enum MeasurementType
{
	None,
	Length,
	Area,
	Volume,
	MomentOfInertia,
	Length6,
	Force,
	Moment,
	Pressure,
	AreaMassDensity,
	ForcePerLength,
	Dimensionless,
	distinterval,
	fractional,
	stops,
}

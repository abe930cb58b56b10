namespace jalrofen.numerics;

/// <summary>
/// The system a unit belongs to.
/// </summary>
internal enum UnitFamily
{
	Metric,
	Imperial,
}


namespace jalrofen.numerics;

/// <summary>
/// The system a unit belongs to, or none for a unit of no system (the numpad styles only those of a system).
/// </summary>
internal enum UnitSystem
{
	none,
	Metric,
	Imperial,
}

/*
 * Holds an AvailableUnits reference in a read-only field and nothing else.
 */
namespace jalrofen.numerics.services;

internal class UnitsService
{
	private readonly AvailableUnits availableUnits;
}

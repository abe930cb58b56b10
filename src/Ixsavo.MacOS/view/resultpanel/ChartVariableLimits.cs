/*
 * Lists each range's start and end along the beam and the value at each, converted to display
 * units.
 */
using System;
using System.Linq;
using jalrofen.config;
using jalrofen.numerics;

namespace ixsavo.model.calculation.diagrams.new_diagram
{
	/// <summary>Where a diagram's ranges end and its values there, in the user's units.</summary>
	internal static class ChartVariableLimits
	{
		public static (double[] limitPositions, double[] values) compute_positions_and_values(variable_range[] ranges, LightweightUserUnitsFacade userUnits)
		{
			// Empty ranges are skipped; each other range adds its left end with its first y, then
			// its right end with its last.
			var ends = ranges.Where(r => r.y.Length > 0).SelectMany(r => new[] { (x: r.left, y: r.y[0], r.type), (x: r.right, y: r.y[^1], r.type) }).ToArray();
			return (ends.Select(e => userUnits.displayValue(e.x, MeasurementType.Length, false)).ToArray(), ends.Select(e => userUnits.displayValue(e.y, e.type, false)).ToArray());
		}
	}
}

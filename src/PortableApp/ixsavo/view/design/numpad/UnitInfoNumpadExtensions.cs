using System.Collections.Generic;
using System.Linq;
using jalrofen.numerics;

namespace ixsavo.view.design.numpad {
	// The units the numpad offers, and a typed number moved from one unit to another.
	static class UnitInfoNumpadExtensions {
		extension(unit_info) {
			/// <summary>The units of a measurement type that the numpad shows as buttons: those of the user's family (metric or imperial), all if none is given.</summary>
			public static IEnumerable<unit_info> getUnitsToDisplayInNumpadForMode(MeasurementType type, UnitFamily? family) =>
				(UnitConversions.unitsByType.TryGetValue(type, out var units) ? units : new unit_info_data[0])
					.Where(u => family == null || u.Family == null || u.Family == family)
					.Select(u => u.key);
		}

		extension(unit_info from) {
			/// <summary>The value given in this unit, in the other unit (the given value is handed back as <paramref name="oldValue"/>).</summary>
			public decimal convert(decimal value, unit_info to, out decimal oldValue) {
				oldValue = value;
				return (decimal)UnitConversions.fromInternalUnits(UnitConversions.toInternalUnits((double)value, from), to);
			}
		}
	}
}

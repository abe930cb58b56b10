using System.Collections.Generic;
using System.Linq;

using Foundation;

using jalrofen.numerics;

namespace jalrofen.config
{
	internal partial class LightweightUserUnitsFacade
	{
		internal readonly Dictionary<string, unit_info> dataRef;
		public static LightweightUserUnitsFacade _default { get; } = new LightweightUserUnitsFacade(new Dictionary<string, unit_info>());

		public LightweightUserUnitsFacade()
		{
			dataRef = new Dictionary<string, unit_info>();
		}

		public LightweightUserUnitsFacade(Dictionary<string, unit_info> dataRef)
		{
			this.dataRef = dataRef;
		}

		/// <summary>
		/// 0 when lengths are shown in metric units, 1 when one of the user's units is an imperial length.
		/// </summary>
		public int lengthDisplayMode => dataRef.Values.Any(u => u.Equals(LengthUnits.Foot.key) || u.Equals(LengthUnits.Inch.key) || u.Equals(LengthUnits.Yard.key)) ? 1 : 0;

		/// <summary>The label shown for a unit (its display symbol, else its id).</summary>
		public string labelFor(unit_info? units) => units?.data?.Display ?? units?.nameId;

		public unit_info this[string semantic]
		{
			get => dataRef.TryGetValue(semantic, out unit_info info) ? info : unit_info._null;
			set {
				dataRef[semantic] = value;
			}
		}

		/// <summary>The unit the user prefers for a measurement type (kept under the type's name), else the type's internal unit.</summary>
		public unit_info unitFor(MeasurementType type)
		{
			var units = this[type.ToString()];
			return units.nameId != null ? units : UnitConversions.unitsByType[type].First().key;
		}

		/// <summary>A value kept in internal units, in the user's unit for its type; a moment negated when the sign convention is inverted.</summary>
		public double displayValue(double internalValue, MeasurementType type, bool flipMoment) =>
			(flipMoment && type == MeasurementType.Moment ? -1 : 1) * UnitConversions.fromInternalUnits(internalValue, unitFor(type));

		/// <summary>A value kept in internal units as shown: the display value in the notation, then its unit.</summary>
		public string format(double internalValue, MeasurementType type, jalrofen.app.number_display_formatting notation, bool flipMoment) =>
			notation.format(displayValue(internalValue, type, flipMoment)) + " " + unitFor(type).nameId;
	}
}

using System.Collections.Generic;
using System.Linq;

using Foundation;

using jalrofen.numerics;

namespace jalrofen.config
{
	internal class LightweightUserUnitsFacade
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
	}
}

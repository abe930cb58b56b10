using System.Collections.Generic;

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

		public unit_info this[string semantic]
		{
			set {
				dataRef[semantic] = value;
			}
		}
	}
}

using System.Collections.Generic;
using Foundation;

namespace jalrofen.config
{
	using numerics;

	internal class UnitConfiguration
	{
		private readonly Dictionary<MeasurementType, unit_info> unitTypeToUnits;

		public unit_info this[MeasurementType type]
		{
			get => unitTypeToUnits.TryGetValue(type, out unit_info info) == false ? unit_info._null : info;
		}

		public UnitConfiguration()
		{
		}
	}
}

using System;
using System.Linq;
using jalrofen.numerics;

namespace ixsavo.view.design.shapeeditor
{
	/// <summary>
	/// Every dimension gives the stress unit, since unit_dimension has only force_per_length.
	/// </summary>
	static class PlotUnits
	{
		/// <summary>The user's unit for the plots' values.</summary>
		public static unit_info unit_info(this jalrofen.config.LightweightUserUnitsFacade units, unit_dimension dimension) => units.stress_force_per_length;
	}
}

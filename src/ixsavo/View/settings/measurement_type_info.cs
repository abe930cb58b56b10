using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jalrofen.numerics;

namespace ixsavo.view.settings
{
	/// <summary>What the units settings show of a measurement type: its name, whether it is one, the unit that stands for it.</summary>
	struct measurement_type_info
	{
		public string capitalizedName;
		public bool hasMeasurementTypeEnum;
		public unit_info unitType;
	}
}

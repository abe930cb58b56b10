using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ixsavo.view.settings
{
	/// <summary>Heights and spacing of the settings rows.</summary>
	static class uiSizing
	{
		public static double getButtonHeight() => 24;
		public static double getSpacingBetweenRows() => 6;
	}
}

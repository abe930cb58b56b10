using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jalrofen.view;

namespace ixsavo.view.settings
{
	/// <summary>The spacing a settings view keeps inside its edges.</summary>
	struct view_geometry
	{
		public Padding padding;
	}
}

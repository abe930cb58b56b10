using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace jalrofen.view
{
	/// <summary>The point of a view that is placed (PortablePosition) or that its text keeps to.</summary>
	enum anchor { LEFT_TOP, CENTER_TOP, CENTER }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jalrofen.view;

namespace ixsavo.view.settings
{
	/// <summary>The right, middle and left segments of a row of toggle buttons.</summary>
	class PortableToggleRightButton : PortableButton { }
}

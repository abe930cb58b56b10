using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ixsavo.view.settings
{
	/// <summary>Where a control's text sits in it.</summary>
	enum Alignment { MIDDLE_LEFT, MIDDLE_CENTER, MIDDLE_RIGHT }
}

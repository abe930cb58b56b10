using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ixsavo.view.settings
{
	/// <summary>The side a label's text starts from.</summary>
	enum TextDirection { Left, Right }
}

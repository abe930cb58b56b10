/*
 * Declares a button type that adds nothing to PortableButton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jalrofen.view;

namespace ixsavo.view.settings
{
	class PortableToggleMidButton : PortableButton { }
}

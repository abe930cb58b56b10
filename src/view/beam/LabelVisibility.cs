/*
 * Whether a label in the beam view is drawn or hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.view.beam {
	internal enum LabelVisibility {
		Visible,
		Invisible
	}
}

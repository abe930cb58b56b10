using System;
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.view.beam {
	// How the beam view is used: editing, read-only (the home cards), or the sketch intro.
	internal enum AppMode {
		READ_ONLY,
		EDITOR,
		INTRO
	}
}

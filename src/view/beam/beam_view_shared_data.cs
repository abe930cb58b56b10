using System;
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.view.beam {
	// What the beam's buttons and glyphs share.
	internal class beam_view_shared_data {
		public bool mirrorHorizontalCoordinates;
	}
}

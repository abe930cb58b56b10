using System;
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.view.beam {
	// The scales of the beam's loads and labels.
	internal class beam_render_settings {
		// Screen units per unit of beam-relative lengths (a beam's height).
		public double SpacePerBeamLengthUnit = BeamView.BeamHeight;
		// Screen units of a moment arc's radius.
		public double SpacePerMomentUnit = 12;
		public double pixelToScreenScale = 1;
	}
}

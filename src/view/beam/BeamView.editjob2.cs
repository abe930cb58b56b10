using jalrofen.vectors;

namespace ixsavo.view.beam {
	partial class BeamView {
		// The beam's length label, when the location is on it.
		public BindableLabelController beamLengthLabelAt(Vector location) => beamLengthComponent.labelAt (location);
	}
}

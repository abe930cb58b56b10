namespace ixsavo.view.beam {
	// The vertical line from a load down to the beam.
	internal static class Stalk {
		internal enum State {
			HIDDEN,
			SHOWN,
			// The load is selected: its line is drawn as the indicator.
			CLICKED
		}
	}
}

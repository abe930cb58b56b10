namespace ixsavo.view.beam {
	// The result the beam view marks at the beam's ends.
	internal enum Columns {
		BEAM_DEFLECTION
	}
}

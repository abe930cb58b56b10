namespace ixsavo.view.beam {
	// How the beam is filled: darker when its own weight is one of its loads.
	internal enum beam_view_style {
		beamWeight,
		noBeamWeight
	}
}

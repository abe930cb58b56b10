namespace ixsavo.view.beam {
	// Whether the beam view is shown open (with its loads' lines and labels) or closed.
	internal enum OpenCloseMode {
		NOT_CLOSED,
		CLOSED
	}
}

namespace ixsavo.view.beam {
	// What a load or support on the beam is doing with the finger.
	internal static class Button {
		internal enum ResponderState {
			IDLE,
			DRAGGING
		}
	}
}

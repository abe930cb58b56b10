namespace ixsavo.domain.control.action {
	/// <summary>The state of a multi-key sequence; <see cref="ixsavo.view.design.controller.KeyHandlerController"/> names it (nothing from it is used yet).</summary>
	static class multi_key_sequence_state {
	}
}

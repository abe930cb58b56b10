namespace ixsavo.domain.control {
	/// <summary>The operations a key press maps to; <see cref="ixsavo.view.design.controller.KeyHandlerController"/> names it (nothing from it is used yet).</summary>
	static class key_operation {
		public static class key_operation_type {
		}
	}
}

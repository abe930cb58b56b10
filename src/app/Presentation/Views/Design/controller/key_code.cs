namespace ixsavo.domain.control {
	/// <summary>Key codes; <see cref="ixsavo.view.design.controller.KeyHandlerController"/> names its constants (nothing from them is used yet).</summary>
	static class key_code {
		public static class Constants {
		}
	}
}

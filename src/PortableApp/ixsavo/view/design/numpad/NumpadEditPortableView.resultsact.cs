namespace ixsavo.view.design.numpad {
	internal abstract partial class NumpadEditPortableView {
		/// <summary>The space between the keys' rows and columns (a screen may take its theme's).</summary>
		public double spacing { get; set; } = 6;
	}
}

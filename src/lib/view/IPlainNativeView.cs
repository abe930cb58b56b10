namespace jalrofen.view
{
	/// <summary>
	/// A native view with no content of its own: the portable view paints it.
	/// </summary>
	internal interface IPlainNativeView : INativeView
	{
		/// <summary>
		/// Write-only: implementers take these values but nothing can read them back through this
		/// interface.
		/// </summary>
		bool handlesDraggableTouch { set; }
		bool acceptKeyboardEvents { set; }
	}
}

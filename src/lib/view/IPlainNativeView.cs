namespace jalrofen.view
{
	/// <summary>
	/// A native view with no content of its own: the portable view paints it.
	/// </summary>
	internal interface IPlainNativeView : INativeView
	{
		bool handlesHangabutDrags { set; }
		bool acceptKeyboardEvents { set; }
	}
}

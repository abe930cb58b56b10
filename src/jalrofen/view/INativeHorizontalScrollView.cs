namespace jalrofen.view
{
	/// <summary>
	/// The native side of a view that scrolls its content sideways.
	/// </summary>
	interface INativeHorizontalScrollView : INativeView
	{
		/// <summary>
		/// The size of the whole content, which may be wider than the view itself.
		/// </summary>
		jalrofen.vectors.Vector contentSize { set; }
	}
}

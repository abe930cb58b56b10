namespace jalrofen.view
{
	/// <summary>
	/// A portable view that stands in for a native view, wrapping the native view it may have.
	/// </summary>
	interface IWannaBeNativeView
	{
		/// <summary>
		/// Null when there is no native view to wrap.
		/// </summary>
		INativeView wrappedNativeView { get; }
	}
}

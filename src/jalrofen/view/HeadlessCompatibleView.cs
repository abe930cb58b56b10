namespace jalrofen.view
{
	/// <summary>
	/// A view that works with no screen: it needs no platform view to lay out and paint.
	/// </summary>
	interface HeadlessCompatibleView
	{
	}
}

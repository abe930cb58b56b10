namespace jalrofen.view
{
	/// <summary>
	/// A view whose content is larger than itself and scrolls in it.
	/// </summary>
	interface PortableScrollView : IPortableView
	{
	}
}

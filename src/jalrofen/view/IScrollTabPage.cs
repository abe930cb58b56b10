namespace jalrofen.view
{
	/// <summary>
	/// A page of a pager (PortableViewPagerView): a view shown one at a time, side by side with the others.
	/// </summary>
	interface IScrollTabPage : IPortableView
	{
	}
}

namespace jalrofen.view
{
	/// <summary>
	/// A portable view on a native view that its native container keeps and reuses (a cell, a header).
	/// </summary>
	interface IPortableStrongReferenceView : IPortableView
	{
	}
}

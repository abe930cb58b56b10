namespace jalrofen.view
{
	/// <summary>
	/// A native view that its native container (a list, a table) keeps and reuses, as a cell.
	/// </summary>
	interface IStrongReferenceNativeView : INativeView
	{
	}
}

namespace jalrofen.view
{
	/// <summary>
	/// A plain native view that holds the native views of its portable subviews.
	/// </summary>
	internal interface IPlainNativeGroupView : IPlainNativeView
	{
	}
}

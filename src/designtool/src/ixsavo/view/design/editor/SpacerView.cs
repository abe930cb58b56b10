namespace jalrofen.view
{
	/// <summary>An empty view that keeps a space of its width between the views beside it.</summary>
	internal class SpacerView : APortableView
	{
		public double spacerWidth { get; set; }
	}
}

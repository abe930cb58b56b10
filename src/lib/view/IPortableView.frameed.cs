namespace jalrofen.view
{
	// What the frame editor's tool panel does with the panel it shows: hide it, style it.
	internal partial interface IPortableView
	{
		bool hidden { set; }
		void style();
	}
}

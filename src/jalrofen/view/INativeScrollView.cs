using jalrofen.vectors;

namespace jalrofen.view
{
	/// <summary>
	/// The native side of a view that scrolls its content up and down.
	/// </summary>
	interface INativeScrollView : INativeView
	{
		bool isDocument { set; }
		bool adjustForKeyboard { set; }
		/// <summary>
		/// The size of the whole content, which may be taller than the view.
		/// </summary>
		Vector contentSize { set; }
	}
}

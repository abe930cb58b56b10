using jalrofen.drawing;

namespace jalrofen.view
{
	/// <summary>
	/// A view that shows a text: a label, a text box, a text view.
	/// </summary>
	interface LabelView : IPortableView
	{
		/// <summary>
		/// Write-only: a label view's text, colour and font cannot be read back through it.
		/// </summary>
		string Text { set; }
		color TextColor { set; }
		Font Font { set; }
	}
}

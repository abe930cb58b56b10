using jalrofen.view;

namespace ixsavo.view.design.editor
{
	/// <summary>The heading of a group of views: its text, at its height.</summary>
	class BubbleGroupLabelView : PortableLabelView
	{
		public BubbleGroupLabelView(string text)
		{
			Text = text;
		}

		public double labelHeight { get; set; }
	}
}

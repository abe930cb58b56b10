using jalrofen.drawing;

namespace jalrofen.view
{
	// What the load editor (LoadEditView) sets on its ellipsis button.
	partial class RoundButtonUIViewEx
	{
		public void setSize(double width, double height)
		{
			var b = bounds;
			bounds = new[] { b[0], b[1], width, height };
		}

		public color Background { set => BackgroundColor = value; }

		public color foreColor { set => TextColor = value; }

		/// <summary>Shows the icon glyph as the button's text.</summary>
		public void setImage(string glyph) => Text = glyph;
	}
}

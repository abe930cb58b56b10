using System;

namespace jalrofen.drawing
{
	/// <summary>An icon drawn from strokes in the rectangle it is given, in one colour.</summary>
	internal class UIImage
	{
		readonly Action<IGraphics, rectangle, color> paint;
		readonly color tint;

		public UIImage(Action<IGraphics, rectangle, color> paint, color tint)
		{
			this.paint = paint;
			this.tint = tint;
		}

		/// <summary>The same icon in another colour.</summary>
		public UIImage tinted(color c) => new UIImage(paint, c);

		public void draw(IGraphics g, rectangle r) => paint(g, r, tint);
	}
}

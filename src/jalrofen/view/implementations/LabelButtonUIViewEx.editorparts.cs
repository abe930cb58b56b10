using jalrofen.drawing;

namespace jalrofen.view
{
	partial class LabelButtonUIViewEx
	{
		/// <summary>
		/// Draws over the button's image or text (after them, before the subviews); a plain button draws nothing more.
		/// </summary>
		protected virtual void drawForegroundHandler(IGraphics g)
		{
		}
	}
}

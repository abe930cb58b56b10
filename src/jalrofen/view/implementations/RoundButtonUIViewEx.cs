using AppKit;
using jalrofen.drawing;

namespace jalrofen.view
{
	partial class RoundButtonUIViewEx : LabelButtonUIViewEx
	{
		private readonly double circlePadding = 6;

		bool _on;
		/// <summary>Whether the button is toggled on (the material card's self-weight button).</summary>
		public bool on { get { return _on; } set { _on = value; invalidate(); } }
		
		protected override void drawBackgroundHandler (IGraphics g)
		{
			if(!isEnabled)
			return;
			g.FillRectangle(new SolidBrush(currentBackgroundColor), circlePadding, circlePadding, Frame.Width - (2* circlePadding), Frame.Height - (2* circlePadding));
		}
	}
}

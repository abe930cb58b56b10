using AppKit;
using jalrofen.drawing;

namespace jalrofen.view
{
	class RoundButtonUIViewEx : LabelButtonUIViewEx
	{
		private readonly double circlePadding = 6;
		
		protected override void drawBackgroundHandler (IGraphics g)
		{
			if(!isEnabled)
			return;
			g.FillRectangle(new SolidBrush(currentBackgroundColor), circlePadding, circlePadding, Frame.Width - (2* circlePadding), Frame.Height - (2* circlePadding));
		}
	}
}

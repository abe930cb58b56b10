using AppKit;
using jalrofen.drawing;

namespace jalrofen.view
{
	class RoundButtonUIViewEx : LabelButtonUIViewEx
	{
		private readonly double circlePadding = 6;
		
		protected override void drawBackgroundHandler (IGraphics g)
		{
			var gf = (CoreGraphicsGraphics)g;
			if(gf.disabled)
			return;
			gf.FillRects(gf.color * 1.0, new rectangle(circlePadding, circlePadding, Frame.Width - (2* circlePadding), Frame.Height - (2* circlePadding)));
		}
	}
}

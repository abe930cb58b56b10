using AppKit;
using jalrofen.drawing;

namespace jalrofen.view
{
	class RoundRectangleButtonUIViewEx : LabelButtonUIViewEx
	{
		double _radius = 5;
		public double radius { set => _radius = value; }
		
		protected override void drawBackgroundHandler (IGraphics g)
		{
			if(!isEnabled)
			return;
			
			g.FillRoundedRectangle(new SolidBrush(currentBackgroundColor), 0, 0, Frame.Width, Frame.Height, _radius);
		}
	}
}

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
			var gf = (CoreGraphicsGraphics)g;
			if(gf.disabled)
			return;
			
			gf.FillPathRoundRect(gf.color * 1.0, Frame, _radius);
		}
	}
}

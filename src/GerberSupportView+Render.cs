using jalrofen.drawing;
using ixsavo.view.beam.icons;
using ixsavo.view.beam.labelicon;

namespace ixsavo.view.beam.loads
{
	// How the view draws: its icon in a box on the beam at its position; its label shows the value's unit.
	internal partial class GerberSupportView
	{
		protected override string Label => Unit;

		public override rectangle renderRectangle => new rectangle(-8, 0, 16, 20);

		protected override IconRenderer icon => new GerberIcon();

		protected override void renderInTouchRectangle(IGraphics g, Pen p)
		{
			drawIcon(g, p);
		}
	}
}

using jalrofen.drawing;

namespace jalrofen.core.config
{
	// What the shape editor and its stress plots are drawn with: the panel behind them, the section's shape,
	// the shear (blue) and bending (teal) curves, and red where a limit is passed.
	partial struct theme
	{
		public color uiBackgroundColor => bg;
		public color plotViewShapeColor => colors.LightSteelBlue;
		public color shearStressLineColor => colors.SteelBlue;
		public color shearStressPlotFillColor => colors.LightSteelBlue;
		public color bendingStressLineColor => colors.Teal;
		public color bendingStressPlotFillColor => colors.PaleTurquoise;
		public color shearStressPlotViolationColor => colors.Red;
		public color bendingStressPlotViolationColor => colors.Red;
		public color shearStressPlotShapeViolationColor => colors.IndianRed;
		public color shearStressPlotFillViolationColor => colors.MistyRose;
		public color bendingStressPlotFillViolationColor => colors.MistyRose;
		/// <summary>The curves' line widths: plain, and where a limit is passed.</summary>
		public double plotViewLine => 1;
		public double plotViewViolatedLine => 2;
	}
}

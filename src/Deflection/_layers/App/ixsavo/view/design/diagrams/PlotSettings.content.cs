namespace ixsavo.view.design.diagrams
{
	/// <summary>The kinds of line a plot draws.</summary>
	enum PlotLineType
	{
		tangentialStress
	}

	partial class PlotSettings
	{
		/// <summary>The lines the plot draws (the stress diagrams ask for the tangential stress).</summary>
		public PlotLineType[] seriesTypes { get; set; }
	}
}

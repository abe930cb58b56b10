namespace ixsavo.view.design.diagrams
{
	/// <summary>The kinds of line a plot draws.</summary>
	enum PlotLineType
	{
		/// <summary>
		/// The only kind, so code matching on this enum sees just this value.
		/// </summary>
		tangentialStress
	}
}

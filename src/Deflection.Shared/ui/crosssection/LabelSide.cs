namespace beamer.crosssection.controller
{
	/// <summary>
	/// Where a dimension's label goes: a side of the shape, or one of the dimension kinds below.
	/// </summary>
	enum LabelSide
	{
		Left,
		Right,
		Top,
		/// <summary>A dimension between two points of the description path (see CrossSectionModelBinding.configure(int, int, ...)).</summary>
		BOTH,
		/// <summary>A dimension on the shape's first side (its height side).</summary>
		SIDE1,
		/// <summary>A dimension on the shape's second side (its width side).</summary>
		SIDE2,
		Bottom
	}
}

namespace beamer.crosssection.controller
{
	enum LabelSide
	{
		Left,
		Right,
		Top,
		Bottom
	}
}

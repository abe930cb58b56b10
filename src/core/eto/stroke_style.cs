using System;
using jalrofen.drawing;
using jalrofen.view;

namespace jalrofen.core.config
{
	/// <summary>A line's colour, and the fill of the shape it closes.</summary>
	struct stroke_style
	{
		public color stroke, fill;
		public Pen pen() => new Pen(stroke, 1);
	}
}

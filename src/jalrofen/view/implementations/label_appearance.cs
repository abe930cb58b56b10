using System;
using System.Linq;
using jalrofen.drawing;
using ixsavo.view.crosssections.library;

namespace jalrofen.view
{
	/// <summary>A tab's shade: next(n) is n steps lighter (or darker, n &lt; 0).</summary>
	class label_appearance
	{
		public readonly color color;
		public label_appearance(color color) { this.color = color; }
		public label_appearance next(int steps)
		{
			var k = 1 + steps * 0.04;
			return new label_appearance(new color(Math.Clamp(color.R / 255.0 * k, 0, 1), Math.Clamp(color.G / 255.0 * k, 0, 1), Math.Clamp(color.B / 255.0 * k, 0, 1), 1.0));
		}
	}
}

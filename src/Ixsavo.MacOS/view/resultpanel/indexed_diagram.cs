using System;
using System.Linq;
using jalrofen.numerics;

namespace ixsavo.model.calculation.diagrams.new_diagram
{
	/// <summary>A diagram worked out from the results: the variable's name, its ranges, its limit (the largest |y| allowed, if any) and the |y| it is scaled to.</summary>
	internal class indexed_diagram
	{
		public string name;
		public variable_range[] variable_ranges = new variable_range[0];
		public double? limit;
		public double scale;
	}
}

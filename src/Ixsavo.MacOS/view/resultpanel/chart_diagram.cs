using System;
using System.Linq;
using jalrofen.numerics;

namespace ixsavo.model.calculation.diagrams.new_diagram
{
	/// <summary>What a result page draws: its diagram, and the labels of each range's largest value and of the limit, in the user's units.</summary>
	internal class chart_diagram
	{
		public string name;
		public variable_range[] ranges = new variable_range[0];
		public double scale;
		public string[] labels = new string[0];
		public string limitLabel;
		/// <summary>The places the ranges span (internal units).</summary>
		public (double left, double right) extent => ranges.Length == 0 ? (0, 0) : (ranges.Min(r => r.left), ranges.Max(r => r.right));
	}
}

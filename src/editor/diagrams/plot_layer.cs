/*
 * Keeps PlotViews in the order they are added; addChildren appends any number of them, duplicates
 * included.
 */
using System.Collections.Generic;

namespace ixsavo.view.design.diagrams
{
	/// <summary>A layer of plots.</summary>
	class plot_layer
	{
		public readonly List<PlotView> children = new List<PlotView>();

		public void addChildren(params PlotView[] plots) => children.AddRange(plots);
	}
}

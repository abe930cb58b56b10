using System.Collections.Generic;

namespace ixsavo.view.design.diagrams
{
	partial class DiagramsView
	{
		/// <summary>The section's stress plots drawn behind the diagrams, symmetric about their largest value.</summary>
		public readonly plot_layer symmetricMaxValueBg = new plot_layer();
	}

	/// <summary>A layer of plots.</summary>
	class plot_layer
	{
		public readonly List<PlotView> children = new List<PlotView>();

		public void addChildren(params PlotView[] plots) => children.AddRange(plots);
	}
}

using ixsavo.view.design.controller;

namespace ixsavo.view.design.editor
{
	/// <summary>A diagram's detail: the design's results on the diagram's page of the results panel.</summary>
	class PlotDetailViewController
	{
		public readonly DesignViewModel model;

		/// <summary>The results panel's page (ResultsPanel.displayPage).</summary>
		public readonly string resultsPageName;

		public PlotDetailViewController(DesignViewModel model, string resultsPageName)
		{
			this.model = model;
			this.resultsPageName = resultsPageName;
		}
	}
}

/*
 * Fixed texts and sizes for the diagram cards and the design screen: a caption and a subcaption
 * for each diagram, an all-null reading, header and button texts, and two measures.
 */
namespace ixsavo.view.design.editor
{
	/// <summary>The diagram cards' captions and their empty reading.</summary>
	static class UIConstants
	{
		/// <summary>
		/// One caption and subcaption pair for each of ResultsTabID's six pages, in the same order.
		/// </summary>
		public const string shearDiagramCaption = "Shear", shearDiagramSubcaption = "V";
		public const string momentDiagramCaption = "Moment", momentDiagramSubcaption = "M";
		public const string slopeDiagramCaption = "Slope", slopeDiagramSubcaption = "θ";
		public const string shearStressDiagramCaption = "Shear stress", shearStressDiagramSubcaption = "τ";
		public const string topBendingStressDiagramCaption = "Bending stress (top)", topBendingStressDiagramSubcaption = "σ top";
		public const string bottomBendingStressDiagramCaption = "Bending stress (bottom)", bottomBendingStressDiagramSubcaption = "σ bottom";

		/// <summary>No reading at the ruler (no results).</summary>
		public static readonly PlotShearResults emptyPointResultUpdate = new PlotShearResults();

		// The design screen's button texts, header texts and measures.
		public const string previousButtonText = "Previous", nextButtonText = "Next";
		public const string designViewReportsHeaderText = "Reports", designViewFieldTripHeaderText = "Limits",
			designViewDeadLoadHeaderText = "Dead load", designViewLiveLoadHeaderText = "Live load",
			designViewConnectionHeaderText = "Connection", designViewBendingHeaderText = "Bending", designViewShearHeaderText = "Shear";
		/// <summary>
		/// These are const, so any other assembly that uses them keeps its compiled value until it
		/// is rebuilt.
		/// </summary>
		public const double bubbleGroupHeight = 24, diagramYAxisWidth = 48;
	}
}

namespace ixsavo.view.design.editor
{
	// The design screen's button texts, header texts and measures.
	static partial class UIConstants
	{
		public const string previousButtonText = "Previous", nextButtonText = "Next";
		public const string designViewReportsHeaderText = "Reports", designViewFieldTripHeaderText = "Limits",
			designViewDeadLoadHeaderText = "Dead load", designViewLiveLoadHeaderText = "Live load",
			designViewConnectionHeaderText = "Connection", designViewBendingHeaderText = "Bending", designViewShearHeaderText = "Shear";
		public const double bubbleGroupHeight = 24, diagramYAxisWidth = 48;
	}
}

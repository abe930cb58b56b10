namespace ixsavo.view.design.editor
{
	/// <summary>The results panel's pages a diagram opens on.</summary>
	static class ResultsTabID
	{
		public const string shearDiagram = "shear", momentDiagram = "moment", slopeDiagram = "slope",
			shearStressDiagram = "shearStress", topStressDiagram = "topBendingStress", bottomStressDiagram = "bottomBendingStress";
	}
}

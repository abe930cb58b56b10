namespace ixsavo.view.design.editor
{
	/// <summary>The values a diagram card shows under its title at the ruler; those of other diagrams stay null.</summary>
	struct PlotShearResults
	{
		public double? shear;
		public double? moment;
		public double? slope;
		public double? deflection;
		public double? topBendingStress;
		public double? bottomBendingStress;
	}
}

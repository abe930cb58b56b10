namespace ixsavo.view.design.materialcard
{
	/// <summary>The stress units the card's inputs are named by.</summary>
	static class StressUnits
	{
		public static readonly stress_unit psi = new stress_unit("psi");
	}
}

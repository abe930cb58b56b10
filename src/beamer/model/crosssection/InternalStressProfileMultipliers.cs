using System.Runtime.CompilerServices;

namespace beamer.crosssection {
	/// <summary>
	///       This class calculates the stress coefficients used to find the internal stress on a cross section through the application
	///       of a force of moment.
	/// </summary>
	internal static partial class InternalStressProfileMultipliers {
	}
}

using System.Linq;

namespace beamer.crosssection {
	/// <summary>
	///       The stress per unit of internal force over a section's height (heights <see cref="y"/> above its centroid,
	///       bottom to top): the normal stress of a unit moment, −y/I (tension positive: a sagging moment pulls the bottom),
	///       and the shear stress of a unit shear, Q(y)/(I·t(y)).
	/// </summary>
	internal record stress_profile_multipliers(double[] y, double[] normal, double[] shear);
}

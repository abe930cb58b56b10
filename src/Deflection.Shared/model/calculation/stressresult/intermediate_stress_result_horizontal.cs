/*
 * Three double multipliers: maximum shear stress, and maximum bending stress at the top and at the
 * bottom.
 */
using System.Runtime.CompilerServices;
using beamer.material;
using beamer.model.crosssection;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;

namespace beamer.model.calculation
{
	struct intermediate_stress_result_horizontal
	{
		public double maxShearStressMultiplier, maxBendingStressMultiplierTop, maxBendingStressMultiplierBottom;
	}
}

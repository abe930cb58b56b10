/*
 * Four NumericVectors named x, shearStress, bendingStressTop and bendingStressBottom, used as
 * stress ruler values.
 */
using System.Runtime.CompilerServices;
using beamer.material;
using beamer.model.crosssection;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.vectors;

namespace beamer.model.calculation
{
	struct internal_stress_ruler_values
	{
		public NumericVector x, shearStress, bendingStressTop, bendingStressBottom;
	}
}

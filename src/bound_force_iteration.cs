using System;
using jalrofen.numerics;

namespace ixsavo.view.beam.loads
{
	// The results labels of a load or support, one per bound iteration.
	internal class bound_force_iteration
	{
		public results_label[] results = new results_label[0];
	}
}

using System;
using System.Linq;

namespace ixsavo.model.calculation.diagrams.new_diagram
{
	/// <summary>Readings put on a diagram: a ruler's place along the beam becomes its x on the page.</summary>
	internal static class diagram_transforms
	{
		public static horizontal_pointer_results apply(Func<double, double> coord_transform, horizontal_pointer_results pointer) => pointer with { x = coord_transform(pointer.x) };
	}
}

using System;
using System.Linq;
using jalrofen.app;
using jalrofen.numerics;

namespace ixsavo.model.calculation.diagrams.new_diagram
{
	/// <summary>One range of a diagram, [left, right] along the beam (or over the section's height): its places x, its values y (internal units) and what y measures.</summary>
	internal record variable_range(double left, double right, double[] x, double[] y, MeasurementType type);
}

using System;
using System.Linq;
using jalrofen.app;
using jalrofen.numerics;
using ixsavo.model.plots;
using ixsavo.view.design.controller;

namespace ixsavo.model.calculation.diagrams.new_diagram
{
	static class max_internal_stress_variables
	{
		extension(max_internal_stress_vertical_plots? plots)
		{
			/// <summary>The largest bending stresses, at the section's top and bottom fibres.</summary>
			public section_stress max_top_bending => new(new("top bending stress"));
			public section_stress max_bottom_bending => new(new("bottom bending stress"));
		}
	}
}

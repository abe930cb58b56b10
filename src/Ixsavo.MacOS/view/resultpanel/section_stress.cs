using System;
using System.Linq;
using jalrofen.app;

namespace ixsavo.model.calculation.diagrams.new_diagram
{
	/// <summary>A stress of the section as the pages name it: its normal (bending) variable, and the name the user reads for it.</summary>
	internal record section_stress(stress_variable normal_variable);
}

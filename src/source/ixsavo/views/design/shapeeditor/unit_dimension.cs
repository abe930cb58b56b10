using System;
using System.Linq;

namespace ixsavo.view.design.shapeeditor
{
	/// <summary>What a shape-editor plot's values measure: stress (force per length squared).</summary>
	enum unit_dimension { force_per_length }
}

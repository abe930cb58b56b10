using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.numerics;

namespace ixsavo.view.design.shapeeditor
{
	/// <summary>What the user set on a shape in the editor: its rotation.</summary>
	class shape_preferences
	{
		public value_with_units rotationOffset;
	}
}

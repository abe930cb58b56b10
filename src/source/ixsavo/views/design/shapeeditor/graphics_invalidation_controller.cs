using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.view;

namespace ixsavo.view.design.shapeeditor
{
	/// <summary>Redraws views while an animation runs.</summary>
	class graphics_invalidation_controller
	{
		/// <summary>Whether the views it invalidated keep being redrawn (until the animation ends).</summary>
		public bool keepInvalidated;

		public void invalidate(IPortableView view) => view.invalidate();
	}
}

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.numerics;

namespace ixsavo.view.design.shapeeditor
{
	/// <summary>The section's outline as the editor draws it: its paths (outer boundary, then holes, y up), and its largest extent, that it is fitted by.</summary>
	readonly struct section_profile
	{
		public readonly (path value, double rasterizer_resolution) rasterized_path;

		public section_profile(point[][] outlines)
		{
			var p = new path(outlines);
			var box = p.bounding_box;
			rasterized_path = (p, Math.Max(box.width, box.height));
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.settings
{
	/// <summary>How much room a view takes.</summary>
	struct view_measure
	{
		readonly IPortableView view;

		public view_measure(IPortableView view) { this.view = view; }

		/// <summary>Its frame's height, or down to its lowest subview's bottom; nothing while it is not made.</summary>
		public double height => view.nativeView == null ? 0 : view.subviews.Aggregate(view.frame.height, (h, s) => Math.Max(h, s.frame.y + s.frame.height));

		/// <summary>Its height once laid out at <paramref name="width"/>.</summary>
		public double height_at_width(double width)
		{
			if (view.nativeView == null)
				return 0;
			var f = view.frame;
			view.frame = new rectangle(f.x, f.y, width, f.height);
			view.onLayoutSubviews();
			return height;
		}
	}
}

using System;
using System.Globalization;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.design.numpad {
	static class NumpadMirroring {
		/// <summary>In a right-to-left language, places the view at the mirrored position within its container.</summary>
		public static void prepareForMirroring(this IPortableView view) {
			if (!CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
				return;
			var container = view.superview();
			if (container == null)
				return;
			var f = view.frame;
			view.frame = new rectangle(container.frame.width - f.x - f.width, f.y, f.width, f.height);
		}
	}
}

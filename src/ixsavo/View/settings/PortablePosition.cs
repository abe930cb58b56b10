using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.settings
{
	static class PortablePosition
	{
		/// <summary>Gives the view the size of <paramref name="rect"/>, its anchor point at <paramref name="position"/> in its parent.</summary>
		public static void relativeToPositionInParent(IPortableView view, rectangle rect, anchor a, jalrofen.vectors.Vector position)
		{
			var x = a == anchor.LEFT_TOP ? position.x : position.x - rect.width / 2;
			var y = a == anchor.CENTER ? position.y - rect.height / 2 : position.y;
			view.frame = new rectangle(x, y, rect.width, rect.height);
		}
	}
}

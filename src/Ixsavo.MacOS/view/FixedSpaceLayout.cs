/*
 * Stacks the views that are not hidden from top to bottom at equal heights inside their parent.
 * Padding is taken off only on the sides the padding turns on.
 */
using System.Collections.Generic;
using System.Linq;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.util.geometry
{
	/// <summary>Lays the visible views out one under the other, sharing the parent's subview bounds (less the padding) equally.</summary>
	static class FixedSpaceLayout
	{
		public static void layoutVertically(IEnumerable<IPortableView> views, ixsavo.view.design.resultspanel.ResultsPanel.model.panel_padding_constant padding)
		{
			var shown = views.Where(v => !v.isHidden).ToList();
			if (shown.Count == 0) return;
			var parent = shown[0].superview();
			// A ResultsPanel parent supplies its subview bounds; any other parent uses its whole
			// frame from the origin.
			var area = parent is ixsavo.view.design.resultspanel.ResultsPanel sb ? sb.subviewBounds : new rectangle(0, 0, parent.frame.width, parent.frame.height);
			double p = padding.amount, x = area.x + (padding.left ? p : 0), y = area.y + (padding.top ? p : 0);
			double w = area.width - (padding.left ? p : 0) - (padding.right ? p : 0);
			// For example, a height of 300 with padding 10 at top and bottom and three views gives
			// each view 280/3.
			double h = (area.height - (padding.top ? p : 0) - (padding.bottom ? p : 0)) / shown.Count;
			foreach (var v in shown) { v.frame = new rectangle(x, y, w, h); y += h; }
		}
	}
}

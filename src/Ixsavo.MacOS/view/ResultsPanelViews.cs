using System.Collections.Generic;
using System.Linq;
using jalrofen.view;

namespace ixsavo.view.design.resultspanel
{
	/// <summary>What the results panel does to its pages and views: shows or hides them, walks them, clears their interaction.</summary>
	static class ResultsPanelViews
	{
		public static void setVisible(this IPortableView view, bool visible) => view.nativeView.hidden = !visible;
		public static IEnumerable<IPortableView> depthFirstTraverse(this IEnumerable<IPortableView> views) =>
			views.SelectMany(v => new[] { v }.Concat(v.getSubviewsForDFS().depthFirstTraverse()));
		public static void removeUserInteraction(this FocusableView view) => view.clearFocus();
	}
}

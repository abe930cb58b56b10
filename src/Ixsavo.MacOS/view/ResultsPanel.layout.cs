using System.Collections.Generic;
using System.Linq;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.math;

namespace ixsavo.util.geometry
{
	/// <summary>A view whose children are laid out inside a rectangle of its own (not its whole bounds).</summary>
	interface ISubviewBounds { rectangle subviewBounds { get; } }

	/// <summary>Lays the visible views out one under the other, sharing the parent's subview bounds (less the padding) equally.</summary>
	static class FixedSpaceLayout
	{
		public static void layoutVertically(IEnumerable<IPortableView> views, ixsavo.view.design.resultspanel.ResultsPanel.model.panel_padding_constant padding)
		{
			var shown = views.Where(v => !v.isHidden).ToList();
			if (shown.Count == 0) return;
			var parent = shown[0].superview();
			var area = parent is ISubviewBounds sb ? sb.subviewBounds : new rectangle(0, 0, parent.frame.width, parent.frame.height);
			double p = padding.amount, x = area.x + (padding.left ? p : 0), y = area.y + (padding.top ? p : 0);
			double w = area.width - (padding.left ? p : 0) - (padding.right ? p : 0);
			double h = (area.height - (padding.top ? p : 0) - (padding.bottom ? p : 0)) / shown.Count;
			foreach (var v in shown) { v.frame = new rectangle(x, y, w, h); y += h; }
		}
	}
}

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

	partial class ResultsPanel : ixsavo.util.geometry.ISubviewBounds
	{
		/// <summary>Where the pages are laid out (the panel less its left border when that is drawn).</summary>
		public rectangle subviewBounds { get; private set; }
		/// <summary>The panel's own area, from its origin.</summary>
		rectangle visibleBounds => new rectangle(0, 0, frame.width, frame.height);
		new rectangle bounds => visibleBounds;
		/// <summary>The panel's pages' padding: which sides have it.</summary>
		internal new static class model
		{
			public record struct panel_padding_constant(bool left, bool top, bool right, bool bottom, double amount = 8);
			public static class dimensions
			{
				public static panel_padding_constant panel_padding_constant(bool left, bool top, bool right, bool bottom) => new(left, top, right, bottom);
			}
		}
		/// <summary>The panel's colors: the darkest panel background and its left border.</summary>
		static class pal { public static color panel_background_color__darkest_color_source => ColorExtensions.fromRGB(0.11, 0.11, 0.12); }
		static class bordercolor { public static Pen Get() => new Pen { Color = ColorExtensions.fromRGB(0.25, 0.25, 0.27) }; }
		color backgroundColorSource { set => backgroundColor = value; }
		System.Action<IGraphics> onPaintOverride { set => Paint = value; }
		/// <summary>Adds the page to the panel and gives it back.</summary>
		T LayoutElement<T>(T page) where T : IPortableView { addSubviews(page); return page; }
	}
}

using System;
using System.Linq;
using AppKit;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.view.crosssections.library;

namespace jalrofen.view
{
	/// <summary>What happened on a view, where (in the view's coordinates) and on which subview.</summary>
	abstract class view_event
	{
		public IPortableView source;
		public Vector relativeLocation;
	}

	/// <summary>A press that ended on the view.</summary>
	class ClickEvent : view_event
	{
	}

	/// <summary>The pointer over the view, and the cursor it asks for.</summary>
	class MouseEvent : view_event
	{
		public enum MOUSE_CURSOR_SET { ARROW, POINTING_HAND }
		public MOUSE_CURSOR_SET cursorSet;

		public void setCursor(NSCursor cursor, IPortableView source, Vector location) => cursor.Set();
	}

	/// <summary>A tab's shade: next(n) is n steps lighter (or darker, n &lt; 0).</summary>
	class label_appearance
	{
		public readonly color color;
		public label_appearance(color color) { this.color = color; }
		public label_appearance next(int steps)
		{
			var k = 1 + steps * 0.04;
			return new label_appearance(new color(Math.Clamp(color.R / 255.0 * k, 0, 1), Math.Clamp(color.G / 255.0 * k, 0, 1), Math.Clamp(color.B / 255.0 * k, 0, 1), 1.0));
		}
	}

	static class UILabel
	{
		public static class DefaultAppearance
		{
			public static readonly label_appearance Darker = new label_appearance(new color(0.85, 0.85, 0.85, 1.0));
		}
	}

	/// <summary>A tab's look: its shade at rest, under the pointer and just pressed (slapped).</summary>
	class tab_label
	{
		readonly IPortableView tab;
		public label_appearance defaultAppearance, highlightedAppearance, slapAppearance;
		public tab_label(IPortableView tab) { this.tab = tab; }

		/// <summary>Shows the shade at rest.</summary>
		public void invalidate() => show(defaultAppearance);

		public void show(label_appearance appearance)
		{
			if (tab.nativeView != null && appearance != null) tab.nativeView.backgroundColor = appearance.color;
			tab.invalidate();
		}
	}

	static class IndexTabShorthands
	{
		extension(INativeView nativeView)
		{
			/// <summary>The native view itself, as the view it is put in.</summary>
			public INativeView view => nativeView;

			/// <summary>Puts the view in the native view of the arguments, once.</summary>
			public void configureInView<N>(native_view_args<N> args) where N : class, INativeView
			{
				if (args._nativeView != null && !args._nativeView.subviews.Contains(nativeView))
					args._nativeView.addSubviews(new[] { nativeView });
			}

			/// <summary>The tab shows it was pressed: its pressed shade, its siblings back at rest.</summary>
			public void slap()
			{
				if (!(nativeView.portableView is CrossSectionTabIcon tab)) return;
				foreach (var sibling in nativeView.nativeSuperview?.subviews ?? new INativeView[0])
					if (sibling.portableView is CrossSectionTabIcon other && other != tab) other.view.invalidate();
				tab.view.show(tab.view.slapAppearance);
			}
		}

		public static bool contains(this rectangle r, Vector p) => r.contains(p.x, p.y);

		public static void FillRectangles(this IGraphics g, color color, params rectangle[] rectangles)
		{
			foreach (var r in rectangles)
				g.FillRectangle(new SolidBrush(color), r.x, r.y, r.width, r.height);
		}
	}

	partial class IndexTabContainer
	{
		Vector size => frame.size;

		/// <summary>Gives the handler the view's events: a click on a tab (where, in this view), and the pointer over one.</summary>
		void authorViewEvent(Action<view_event> handler)
		{
			foreach (var tab in tabs)
				tab.Action = v => handler(new ClickEvent { source = v, relativeLocation = v.frame.center });
		}

		public partial class SelectionHighlighter
		{
			Vector size => frame.size;
		}
	}
}

namespace ixsavo.view.crosssections.library
{
	partial class CrossSectionTabIcon
	{
		jalrofen.view.tab_label _view;
		/// <summary>The tab's look (its shades) as its container sets it.</summary>
		public jalrofen.view.tab_label view => _view ??= new jalrofen.view.tab_label(this);
	}
}

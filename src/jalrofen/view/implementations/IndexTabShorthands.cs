using System;
using System.Linq;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.view.crosssections.library;

namespace jalrofen.view
{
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
}

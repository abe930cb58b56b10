using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.design
{
	/// <summary>Slices of a rectangle, as a page lays its toolbar and diagrams out: a strip along an edge, a centered band.</summary>
	static class RectangleSlices
	{
		public static rectangle leftEdge(this rectangle r, double w) => new rectangle(r.x, r.y, System.Math.Min(w, r.width), r.height);
		public static rectangle rightEdge(this rectangle r, double w) => new rectangle(r.x + r.width - System.Math.Min(w, r.width), r.y, System.Math.Min(w, r.width), r.height);
		public static rectangle topEdge(this rectangle r, double h) => new rectangle(r.x, r.y, r.width, h);
		public static rectangle bottomEdge(this rectangle r, double h) => new rectangle(r.x, r.y + r.height - h, r.width, h);
		/// <summary>The band <paramref name="h"/> tall centered vertically in the rectangle.</summary>
		public static rectangle middleEdge(this rectangle r, double h) => new rectangle(r.x, r.y + (r.height - h) / 2, r.width, h);
		/// <summary>The rectangle <paramref name="w"/> wide that keeps its right edge.</summary>
		public static rectangle scaleCenterXFromRight(this rectangle r, double w) => r.rightEdge(w);
		extension(rectangle r)
		{
			public double maxx => r.x + r.width;
		}
		extension(ixsavo.view.components.SimpleNavigationTopToolbar bar)
		{
			/// <summary>What the bar's back button does.</summary>
			public System.Action onBack { set => bar.back_button.onDown = value; }
		}
		/// <summary>Lays the view out in <paramref name="frame"/>.</summary>
		public static void layout(this IPortableView view, rectangle frame) => view.frame = frame;
	}

}

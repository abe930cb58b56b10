/*
 * Four shared icons, each a lambda that draws inside the rectangle given at draw time, so one icon
 * fits any size. Each starts black, and tinted gives a copy in another colour. The line icons
 * share one round-capped pen, scaled to the rectangle's smaller side.
 */
using System;

namespace jalrofen.drawing
{
	/// <summary>The status icons of a diagram's limit-check badge: failed (x), passed (check), not checked (dots), several load combinations (two dots).</summary>
	internal static class UIImageConstants
	{
		/// <summary>
		/// Two diagonals that run between the quarter and three-quarter points of the rectangle.
		/// </summary>
		public static readonly UIImage xIcon = new UIImage((g, r, c) => {
			var pen = stroke(r, c);
			g.DrawLine(pen, r.x + r.width * 0.25, r.y + r.height * 0.25, r.x + r.width * 0.75, r.y + r.height * 0.75);
			g.DrawLine(pen, r.x + r.width * 0.75, r.y + r.height * 0.25, r.x + r.width * 0.25, r.y + r.height * 0.75);
		}, colors.Black);

		public static readonly UIImage checkIcon = new UIImage((g, r, c) => {
			g.DrawLines(stroke(r, c), new[] {
				new point(r.x + r.width * 0.2, r.y + r.height * 0.55),
				new point(r.x + r.width * 0.42, r.y + r.height * 0.75),
				new point(r.x + r.width * 0.8, r.y + r.height * 0.3),
			});
		}, colors.Black);

		public static readonly UIImage multiDotIcon = new UIImage((g, r, c) => dots(g, r, c, 3), colors.Black);

		public static readonly UIImage twoDotIcon = new UIImage((g, r, c) => dots(g, r, c, 2), colors.Black);

		/// <summary>
		/// The pen is 12% of the smaller side and never thinner than 1; a 20×20 rectangle gives
		/// 2.4.
		/// </summary>
		static Pen stroke(rectangle r, color c) => new Pen(c, Math.Max(1, Math.Min(r.width, r.height) * 0.12)) { StartCap = LineCap.Round, EndCap = LineCap.Round, LineJoin = LineJoin.Round };

		static void dots(IGraphics g, rectangle r, color c, int count)
		{
			// The diameter is the width split into 2·count+1 slots, capped at 30% of the height; 3
			// dots in 28×20 give min(4, 6) = 4.
			var d = Math.Min(r.width / (2 * count + 1), r.height * 0.3);
			var brush = new SolidBrush(c);
			for (var i = 0; i < count; i++)
			{
				// Centres split the width into count+1 equal parts; 2 dots in width 30 sit at x+10
				// and x+20.
				var cx = r.x + r.width * (i + 1) / (count + 1);
				g.FillEllipse(brush, cx - d / 2, r.y + r.height / 2 - d / 2, d, d);
			}
		}
	}
}

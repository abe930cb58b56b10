using System;
using System.Runtime.CompilerServices;
using jalrofen.vectors;

namespace jalrofen.drawing
{
	/// <summary>Fills in a current colour (set by setFillColor, kept per graphics), and drawing at an offset.</summary>
	internal static class GraphicsFillExtensions
	{
		static readonly ConditionalWeakTable<IGraphics, SolidBrush> fills = new ConditionalWeakTable<IGraphics, SolidBrush>();

		public static void setFillColor(this IGraphics g, color c)
		{
			fills.AddOrUpdate(g, new SolidBrush(c));
		}

		static SolidBrush fill(IGraphics g) => fills.TryGetValue(g, out var brush) ? brush : new SolidBrush(colors.Black);

		/// <summary>A rectangle with corners rounded to cornerRatio of its smaller side.</summary>
		public static void fillRoundRect(this IGraphics g, double x, double y, double width, double height, double cornerRatio)
		{
			g.FillRoundedRectangle(fill(g), x, y, width, height, cornerRatio * Math.Min(width, height));
		}

		public static void fillEllipse(this IGraphics g, double x, double y, double width, double height)
		{
			g.FillEllipse(fill(g), x, y, width, height);
		}

		/// <summary>Draws with the origin moved to offset.</summary>
		public static void withOffset(this IGraphics g, Vector offset, Action draw)
		{
			g.StoreTransform();
			g.TranslateTransform(offset.X, offset.Y);
			try
			{
				draw();
			}
			finally
			{
				g.ResetTransform();
			}
		}
	}
}

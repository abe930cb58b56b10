using System;

namespace jalrofen.drawing
{
	// The shades the numpad's themes name: colorNN keeps NN% of the color (mixed with black).
	static class ColorShades
	{
		static color shade(color c, double kept) => new color(c.A, (int)Math.Round(c.R * kept), (int)Math.Round(c.G * kept), (int)Math.Round(c.B * kept));

		extension(color)
		{
			public static color transparent => new color(0, 0, 0, 0);
			public static color white => colors.White;
			public static color black => colors.Black;
			public static color white25 => shade(colors.White, .25);
			public static color white90 => shade(colors.White, .90);
			public static color red => colors.Red;
			public static color red50 => shade(colors.Red, .50);
			public static color orange => colors.Orange;
			public static color orange50 => shade(colors.Orange, .50);
			public static color orange75 => shade(colors.Orange, .75);
			public static color blue50 => shade(colors.Blue, .50);
			public static color blue85 => shade(colors.Blue, .85);
			public static color gray20 => shade(colors.White, .20);
			public static color gray70 => shade(colors.White, .70);
			/// <summary>The color the system marks a selection with.</summary>
			public static color highlightColor => colors.DodgerBlue;

			/// <summary>a and b mixed, t of b (alpha included).</summary>
			public static color mixTransparent(color a, color b, float t = .5f) => new color(
				(int)Math.Round(a.A + (b.A - a.A) * t), (int)Math.Round(a.R + (b.R - a.R) * t),
				(int)Math.Round(a.G + (b.G - a.G) * t), (int)Math.Round(a.B + (b.B - a.B) * t));
		}

		extension(color c)
		{
			public color withAlpha(float alpha) => new color((int)Math.Round(alpha * 0xFF), c.R, c.G, c.B);
			public color withAlpha(double alpha) => c.withAlpha((float)alpha);
			public color colorWithAlpha(double alpha) => c.withAlpha((float)alpha);

			double luminance => .299 * c.R + .587 * c.G + .114 * c.B;

			/// <summary>The gray of the same lightness.</summary>
			public color withNoHue()
			{
				var l = (int)Math.Round(c.luminance);
				return new color(c.A, l, l, l);
			}

			/// <summary>The other color's hue at this color's lightness.</summary>
			public color withNoHueDifference(color other)
			{
				var d = c.luminance - other.luminance;
				int ch(int v) => Math.Clamp((int)Math.Round(v + d), 0, 255);
				return new color(c.A, ch(other.R), ch(other.G), ch(other.B));
			}
		}
	}
}

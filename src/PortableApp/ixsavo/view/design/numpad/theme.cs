using jalrofen.drawing;
using jalrofen.config;

namespace jalrofen.core.config
{
	// What the numpad's ruler and buttons are drawn with (NumpadStyles): colors and sizes, sizes as fractions of the control's height.
	partial struct theme
	{
		public color bg, bgActive, textColor, errorColor, accentColor, iconColor, shadow, fgColor, activeFgColor, fgAccentColor, bgAccentColor, stripColor,
			highlightTextColor, highlightIconColor, highlightBgColor, highlightBgActive, highlightFgColor;
		public dimension borderThickness, borderRadius, width, height, spacing, spacingLeft, fontSize, gridSpacing, gridThickness, iconFontSize, fieldWidth;
		public ratioDimension gridDimension;

		/// <summary>Flags for <see cref="apply2"/>: the ruler's grid style; a style the native view draws; sizes taken from the control's height.</summary>
		public const int __RulerGrid = 1, IsNativeStyle = 2, SizeFromIndependent = 4;

		/// <summary>The stylesheet of this theme for a control <paramref name="referenceHeight"/> high (with SizeFromIndependent, sizes are fractions of it).</summary>
		public stylesheet apply2(int flags, double referenceHeight = 100)
		{
			double px(dimension d) => (flags & SizeFromIndependent) != 0 ? d.value * referenceHeight : d.value;
			return new stylesheet {
				BackgroundColor = bg,
				ForegroundColor = textColor,
				SoftForegroundColor = (flags & __RulerGrid) != 0 ? stripColor : iconColor,
				Font = new Font("", px(fontSize)),
				Border = new Pen { Color = fgColor, Width = px(borderThickness) },
				cornerRadius = px(borderRadius),
			};
		}
	}

	/// <summary>A size, as a fraction of a reference height (see theme.apply2).</summary>
	readonly struct dimension
	{
		public readonly double value;
		public dimension(double value) { this.value = value; }
		public static implicit operator dimension(float value) => new dimension(value);
		public static dimension operator *(dimension d, float f) => new dimension(d.value * f);
		public static dimension operator /(dimension d, double f) => new dimension(d.value / f);
		/// <summary>The given fraction of a height that is itself the given fraction of the reference.</summary>
		public static dimension derivePercentageFromHeightOf(float percentage, float height) => new dimension(percentage * height);
	}

	/// <summary>A size kept as a ratio to the control's height.</summary>
	readonly struct ratioDimension
	{
		public readonly double ratio;
		ratioDimension(double ratio) { this.ratio = ratio; }
		public static ratioDimension derive(dimension d) => new ratioDimension(d.value);
	}
}

using System;
using jalrofen.config;
using jalrofen.drawing;

namespace ixsavo.view.design.numpad {
	/// <summary>
	/// What the ruler beside the numpad shows: tick marks around the value being typed, shifted by the ruler's
	/// current offset (dragged by the user, or moved as digits are typed), within the value's limits.
	/// </summary>
	class RulerScrollerContents {
		public stylesheet inheritedStyle, accentStyle, darkStyle;
		public bool compactLayout;
		/// <summary>The power of 2 a tick stands for (0: ticks are powers of ten).</summary>
		public int usePowersOf2;
		public int incrementPow;
		public double? minScrollerValue, maxScrollerValue;
		/// <summary>The value the ruler is centred on (the typed number).</summary>
		public decimal value;
		rectangle bounds;
		decimal currentValue;

		public void setBounds(double x, double y, double width, double height) {
			bounds = new rectangle(x, y, width, height);
		}

		public decimal getCurrentValue() => currentValue;

		/// <summary>Moves the ruler by <paramref name="offset"/> from its value, kept so that value plus offset stays within the limits.</summary>
		public void setCurrentValue(decimal offset, bool animated) {
			if (minScrollerValue != null && (double)(value + offset) < minScrollerValue.Value)
				offset = (decimal)minScrollerValue.Value - value;
			if (maxScrollerValue != null && (double)(value + offset) > maxScrollerValue.Value)
				offset = (decimal)maxScrollerValue.Value - value;
			currentValue = offset;
		}

		/// <summary>Draws the ticks: one per unit step, a longer one every <c>ticksPerMajor</c>, the centre line at value plus offset.</summary>
		public void renderContentsToGraphics(IGraphics g, double tickSpacing, int ticksPerMajor) {
			if (bounds.height <= 0 || tickSpacing <= 0)
				return;
			var pen = new Pen { Color = inheritedStyle.ForegroundColor ?? colors.Gray, Width = 1 };
			var centreY = bounds.height / 2;
			var shown = (double)(value + currentValue);
			var step = usePowersOf2 != 0 ? Math.Pow(2, usePowersOf2) : 1;
			var first = Math.Floor((shown - centreY / tickSpacing * step) / step);
			for (var i = first; (i * step - shown) / step * tickSpacing < centreY; i++) {
				var y = centreY - (i * step - shown) / step * tickSpacing;
				var length = ((long)i % Math.Max(1, ticksPerMajor)) == 0 ? bounds.width / 2 : bounds.width / (compactLayout ? 6 : 4);
				g.DrawLine(pen, bounds.width - length, y, bounds.width, y);
			}
			g.DrawLine(new Pen { Color = accentStyle.ForegroundColor ?? colors.Red, Width = 2 }, 0, centreY, bounds.width, centreY);
		}
	}
}

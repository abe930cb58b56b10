using System.Globalization;

namespace jalrofen.numerics {
	static class NumericValueParsing {
		/// <summary>Reads a number typed on the numpad ("1.5", "-2e3"); false when the text is no number.</summary>
		public static bool parse(this string text, out NumericValue value) {
			var ok = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var d);
			value = ok ? new NumericValue(d) : default;
			return ok;
		}
	}
}

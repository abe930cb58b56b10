using System;
using System.Collections.Generic;
using System.Linq;

namespace beamer {
	/// <summary>
	///       Sequence helpers used by the section calculations and the section table loader.
	/// </summary>
	internal static class Sequences {
		public static IEnumerable<T> Matching<T>(this IEnumerable<T> items, Func<T, bool> predicate) => items.Where(predicate);

		public static void Do<T>(this IEnumerable<T> items, Action<T> action) {
			foreach (T item in items.ToList())
				action(item);
		}

		public static R[] Merge<T, R>(this IEnumerable<T> items, Func<T, IEnumerable<R>> select) => items.SelectMany(select).ToArray();

		/// <summary>
		///       Returns 0 for a value within rounding noise of 0: below 1e-9 of 1 (absolute) or of the value's own scale.
		/// </summary>
		public static double ApproachZero(this double value, bool absolute = true, double tolerance = 1e-9) =>
			Math.Abs(value) < (absolute ? tolerance : tolerance * Math.Max(1, Math.Abs(value))) ? 0 : value;
	}
}

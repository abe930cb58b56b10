/*
 * Turns measurement types into the names and default units the units settings show, and maps free
 * text back to a unit or enum value, first by exact name and then by a looser letters-and-digits
 * comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.settings
{
	static class MeasureTypeExtensions
	{
		public static measurement_type_info getInfo(MeasurementType type)
		{
			// Puts a space before every capital except the first, so "LinearForce" becomes "Linear
			// Force" and then "Linear force" below.
			var words = Regex.Replace(type.ToString(), "(?<!^)([A-Z])", " $1");
			return new measurement_type_info {
				capitalizedName = words.Substring(0, 1).ToUpper() + words.Substring(1).ToLower(),
				hasMeasurementTypeEnum = type != MeasurementType.None,
				unitType = UnitConversions.unitsByType.TryGetValue(type, out var units) ? units[0].key : unit_info._null
			};
		}

		public static measurement_type_info GetInfo(this MeasurementType type) => getInfo(type);

		/// <summary>The value the text names: a unit by its id, an enum member by its name (case, spaces and marks aside); else the default.</summary>
		public static T BestMatch<T>(this string text)
		{
			string key(string s) => new string((s ?? "").Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
			var all = (typeof(T) == typeof(unit_info) ? Units.UnitInfoDataByUnit.Keys.Select(u => (object)u)
				: typeof(T).IsEnum ? Enum.GetValues(typeof(T)).Cast<object>() : Enumerable.Empty<object>()).ToArray();
			// The exact name wins first; otherwise "linear-force" matches LinearForce because both
			// reduce to "linearforce". Any T that is neither unit_info nor an enum gives
			// default(T).
			var match = all.FirstOrDefault(c => c.ToString() == text) ?? all.FirstOrDefault(c => key(c.ToString()) == key(text));
			return match == null ? default : (T)match;
		}
	}
}

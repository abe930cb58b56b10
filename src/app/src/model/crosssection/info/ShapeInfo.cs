/*
 * Holds one section row from the data tables as raw text keyed by column name, and answers typed
 * questions about it. Every property lookup first asks PropertyToColumnMappingService which
 * columns can hold that property key. getText then returns the first non-blank text among those
 * columns, and getOptionalValue the first that parses as a number, so column order in the mapping
 * sets precedence. getValue turns a miss into NaN. The designation and display members build on
 * getText, and the numeric members on getValue. put is how raw cells enter the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

using jalrofen.numerics;

using beamer.common.stats;
using beamer.db;
using beamer.model.crosssection;
using beamer.model.db;
using beamer.model.parser;

using static System.Double;

namespace beamer.crosssection.info {
	/// <summary>
	///       Represents a section shape and it's general properties.
	/// </summary>
	internal abstract class ShapeInfo : ILabeledShape {
		/// <summary>
		///       Contains the information of the row it was create from in the orginal data tables.
		/// </summary>
		private Row _sourceData;

		/// <summary>
		/// Column name to raw cell text. Keys missing from here are treated like blank cells by the
		/// lookups.
		/// </summary>
		internal readonly Dictionary<string, string> StringValues = new Dictionary<string, string>();

		/// <summary>
		///       Contains the original span of text before it was split at tab boundaries.
		/// </summary>
		private TokenString[] _tokenStrings;

		public string sectionType;

		private string[] _standards;

		public Row sourceData {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._sourceData = value;
		}

		public TokenString[] tokenStrings {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._tokenStrings = value;
		}

		public string[] standards {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._standards = value;
		}

		/// <summary>
		/// Always has two entries: the designation (FPS, else SI, else empty) and the standard
		/// (else empty). It is never null.
		/// </summary>
		public string[] dbDisplayString { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => new[] { this.designationFPS ?? this.designationSI ?? "", this.getText(shape_property_key.standard) ?? "" }; }

		/// <summary>
		/// For example sectionType "W" and designation "W8x10" give "W:W8x10". With neither
		/// designation, the id ends right after the colon.
		/// </summary>
		public string designationId { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => $"{this.sectionType}:{this.designationFPS ?? this.designationSI}"; }

		[Obsolete]
		public string designationUS { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.designationFPS; }

		public string designationFPS { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getText(shape_property_key.designation_fps); }

		public string designationFPSAlt { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getText(shape_property_key.designation_fps_alt); }

		public string designationSI {
			[MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getText(shape_property_key.designation_si);
		}

		public string designationSIAlt { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getText(shape_property_key.designation_si_alt); }

		[Obsolete]
		public string designationEU { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.designationSI; }

		public string material { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getText(shape_property_key.material); }

		public string Material => material;

		public virtual value_with_units Width { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.width); }

		public virtual value_with_units Height { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.depth); }

		public value_with_units CentroidX { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public value_with_units CentroidY { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		/// Ix and Iy read the inertia columns as stored; they are NaN when the row has no number.
		/// </summary>
		public value_with_units Ix { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.inertia_xx); }
		public value_with_units Iy { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.inertia_yy); }

		public value_with_units? Weight { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }
		public value_with_units Area { [MethodImplAttribute(MethodImplOptions.NoInlining)] get => this.getValue(shape_property_key.area); }

		/// <summary>
		///       The text of a property: the first of its columns that holds a value in this section's row, or null.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public string getText(shape_property_key key) {
			// A key with no mapping gives null info. The null-conditional then skips the search
			// and getText returns null.
			PropertyInfo info = PropertyToColumnMappingService.instance.forProperty(key);
			// Whitespace-only cells are skipped here, so a blank first column falls through to the
			// next candidate.
			ColumnInfo column = info?.columns.FirstOrDefault(c => this.StringValues.TryGetValue(c.column, out string v) && v.Trim().Length > 0);
			// The text is trimmed both when tested and when returned.
			return column == null ? null : this.StringValues[column.column].Trim();
		}

		/// <summary>
		///       The value of a property in internal units, read from the first of its columns that holds a number, or null.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public value_with_units? getOptionalValue(shape_property_key key) {
			// This method reports a key with no column mapping as null, the same way it reports a
			// miss.
			PropertyInfo info = PropertyToColumnMappingService.instance.forProperty(key);
			if (info == null)
				return null;
			// A column that is absent or fails to parse is skipped. Parsing uses the invariant
			// culture, so "1.5" is read but "1,5" is not.
			foreach (ColumnInfo column in info.columns)
				if (this.StringValues.TryGetValue(column.column, out string text)
					&& TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double number))
					return new value_with_units(number, column.unitType.Value);
			// Null means no candidate column held a number. getValue turns this into NaN in the
			// mapped measurement type, or in Length if there is no mapping.
			return null;
		}

		/// <summary>
		///       The value of a property in internal units; NaN when the row has none.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public value_with_units getValue(shape_property_key key) =>
			this.getOptionalValue(key) ?? new value_with_units(NaN, PropertyToColumnMappingService.instance.forProperty(key)?.measurementType ?? MeasurementType.Length);

		/// <summary>
		/// value must not be null, because StartsWith would throw on it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void put(string col, string value) {
			string sanitized = value;
			// A quote at either end triggers the regex. The regex needs two quotes, so text like
			// "\"abc" with only one is stored unchanged.
			if(sanitized.StartsWith("\"") || sanitized.EndsWith("\""))
				sanitized = Regex.Replace(value, @"\""(.*)\""", delegate(Match match) {
					string newText;
					newText = match.Result("$1");
					return newText;
				});
			// Overwrites any earlier text for the same column.
			StringValues[col] = sanitized;
		}
	}
}

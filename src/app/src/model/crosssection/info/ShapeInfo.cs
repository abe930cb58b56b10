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

		public string[] dbDisplayString { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public string designationId { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		[Obsolete]
		public string designationUS { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public string designationFPS { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public string designationFPSAlt { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public string designationSI {
			[MethodImplAttribute(MethodImplOptions.NoInlining)] get;
		}

		public string designationSIAlt { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		[Obsolete]
		public string designationEU { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public string material { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public virtual value_with_units Width { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public virtual value_with_units Height { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public value_with_units CentroidX { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public value_with_units CentroidY { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public value_with_units Ix { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }
		public value_with_units Iy { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		public value_with_units? Weight { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }
		public value_with_units Area { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void put(string col, string value) {
			string sanitized = value;
			if(sanitized.StartsWith("\"") || sanitized.EndsWith("\""))
				sanitized = Regex.Replace(value, @"\""(.*)\""", delegate(Match match) {
					string newText;
					newText = match.Result("$1");
					return newText;
				});
			StringValues[col] = sanitized;
		}
	}
}

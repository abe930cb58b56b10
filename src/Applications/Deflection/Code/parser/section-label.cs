/*
 * Holds a label's formatted text, prefix, root and suffix as plain strings, and a token's
 * equivalent value.
 */
using System.Text.RegularExpressions;
using jalrofen.linq.extensions;
using dag.collections;
using jalrofen.drawing;
using beamer.model.db;
using Model;
using jalrofen.numerics;

namespace beamer.model.parser
{
	class ParsedSectionLabel
	{
		/// <summary>
		/// Group 1 takes the leading letters. Group 2 runs on to the last digit, so "W12X26" gives
		/// "W" and "12X26".
		/// </summary>
		public static readonly Regex rootRegex = new Regex(@"([A-Z|[a-z]*)([a-zA-Z0-9 \-]*[0-9]+)", RegexOptions.IgnorePatternWhitespace);

		public string FormattedValue;
		public string prefix;
		public string root;
		public string suffix;
	}

	class Token
	{
		public string EquivalentValue;
	}

}

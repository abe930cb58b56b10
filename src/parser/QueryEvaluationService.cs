using System.Linq;
using beamer.crosssection.info;
using beamer.model.parser;
using Jalrofen.Parsing;

namespace beamer.parser {
	internal class QueryEvaluationService {
		public static readonly QueryEvaluationService instance = new QueryEvaluationService();

		/// <summary>
		///       True when the query's tokens stand in a row in one of the section's designations, the last one possibly
		///       begun only ("W8X1" finds W8X10); an empty query matches every section.
		/// </summary>
		public bool matches(TokenString query, ShapeInfo shape) {
			// A null token array counts as an empty query.
			Token[] q = query.tokens ?? new Token[0];
			if (q.Length == 0)
				return true;
			return ShapeInfoSearchTokenizer.instance.tokenize(shape).Any(designation => {
				Token[] d = designation.tokens;
				// Tries each start where the whole query fits, so a query with more tokens than a
				// designation never matches it.
				for (int start = 0; start + q.Length <= d.Length; start++) {
					bool all = true;
					for (int i = 0; i < q.Length && all; i++) {
						string want = q[i].EquivalentValue, have = d[start + i].EquivalentValue;
						// Earlier tokens must be equal, and only the last may be a prefix. "W8X1"
						// (W, 8, X, 1) matches W8X10, but "W1X10" does not match W10X12.
						all = i == q.Length - 1 ? have.StartsWith(want) : have == want;
					}
					if (all)
						return true;
				}
				return false;
			});
		}
	}
}

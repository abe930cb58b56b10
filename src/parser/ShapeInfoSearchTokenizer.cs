/*
 * Turns a section's up to four designations into token strings with the same parser used for user
 * queries, skipping null or empty ones, so query and designation tokens compare alike.
 */
using System.Linq;
using beamer.crosssection.info;
using beamer.model.parser;

namespace beamer.parser {
	internal class ShapeInfoSearchTokenizer {
		public static readonly ShapeInfoSearchTokenizer instance = new ShapeInfoSearchTokenizer();

		/// <summary>The tokens of each of a section's designations.</summary>
		public TokenString[] tokenize(ShapeInfo shape) =>
			new[] { shape.designationFPS, shape.designationFPSAlt, shape.designationSI, shape.designationSIAlt }
				.Where(d => !string.IsNullOrEmpty(d))
				.Select(UserQueryService.instance.parse).ToArray();
	}
}

using System.Linq;
using System.Text.RegularExpressions;
using beamer.model.parser;
using beamer.model.parser.sections;
using Jalrofen.Parsing;

namespace beamer.parser {
	internal class UserQueryService {
		public static readonly UserQueryService instance = new UserQueryService();
		
		private readonly Regex allowedCharacter;
		private readonly Regex whitespaceRegex;
		private readonly Regex implicitTokenRegex;
		
		private UserQueryService() {
			// Applied after upper-casing, so only A-Z, digits, '.', '/' and space survive; every
			// other character becomes a space.
			this.allowedCharacter = new Regex(@"[^A-Z0-9./ ]");
			this.whitespaceRegex = new Regex(@"\s+");
			// Letters and digits form separate tokens: "W8X10" gives W, 8, X, 10, while "1/2" and
			// "0.5" stay whole.
			this.implicitTokenRegex = new Regex(@"[A-Z]+|[0-9]+(?:/[0-9]+|\.[0-9]+)?|\.[0-9]+");
		}

		/// <summary>
		///       Splits a query or a designation into tokens: runs of letters and numbers (decimals and fractions whole),
		///       upper-cased; a number's equivalent value is its value written plainly (1/2 and 0.50 are both 0.5).
		/// </summary>
		public TokenString parse(string text) {
			// text must not be null. × is swapped for X before the filter, which would otherwise
			// turn it into a space.
			string cleaned = this.whitespaceRegex.Replace(this.allowedCharacter.Replace(text.ToUpperInvariant().Replace('×', 'X'), " "), " ");
			return new TokenString {
				tokens = this.implicitTokenRegex.Matches(cleaned).Select(m => new Token { EquivalentValue = equivalent(m.Value) }).ToArray()
			};
		}

		private static string equivalent(string token) {
			var ci = System.Globalization.CultureInfo.InvariantCulture;
			if (token.Contains('/')) {
				string[] parts = token.Split('/');
				// A zero denominator gives infinity or NaN instead of throwing.
				return (double.Parse(parts[0], ci) / double.Parse(parts[1], ci)).ToString("R", ci);
			}
			// Numbers are written back in shortest form: ".5" and "0.50" both give "0.5", and "08"
			// gives "8"; letter runs pass through unchanged.
			return char.IsDigit(token[0]) || token[0] == '.' ? double.Parse(token, ci).ToString("R", ci) : token;
		}
	}
	
}

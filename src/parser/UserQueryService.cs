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
		
	}
	
}

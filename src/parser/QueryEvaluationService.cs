using beamer.model.parser;
using Jalrofen.Parsing;

namespace beamer.parser {
	internal class QueryEvaluationService {
		public static readonly QueryEvaluationService instance = new QueryEvaluationService();
	}
}

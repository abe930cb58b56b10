using beamer.crosssection.info;
using beamer.model.parser;

namespace beamer.parser {
	internal class ShapeInfoSearchTokenizer {
	}
}

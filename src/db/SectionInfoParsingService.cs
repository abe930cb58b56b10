using beamer.crosssection.info;
using beamer.model.db;
using beamer.model.enums;

namespace beamer.db
{
	internal class SectionInfoParsingService {
	}
}

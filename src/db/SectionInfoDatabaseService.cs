using System.Collections.Generic;
using System.Runtime.CompilerServices;
using beamer.Constants;
using beamer.crosssection.info;
using beamer.model.enums;
using beamer.model.store;

namespace beamer.db {
	internal class SectionInfoDatabaseService {
		public void loadIntoDBAndCache(List<ShapeInfo> sectionInfos) {
		}
	}
}

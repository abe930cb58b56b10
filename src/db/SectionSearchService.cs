using beamer.crosssection.info;
using beamer.model.db;
using beamer.model.parser;

namespace beamer.db {
	internal class SectionSearchService {
		private static SectionSearchService _instance;

		private DataServices _dataServices;
		public static SectionSearchService instance { set => _instance = value; }

		internal DataServices dataServices { set => _dataServices = value; }

		public void loadSync(string[] resourceFiles) {
		}
	}
}

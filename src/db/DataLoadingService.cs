using System;
using System.IO;
using System.IO.Compression;
using beamer.common.Constants;
using beamer.crosssection.info;
using beamer.model;

namespace beamer.db {
	internal class DataLoadingService {
		public SectionInfoDatabaseService sectionInfoDatabaseService;
		public ReferenceShapeService referenceShapeService;
		public SectionTableLoadingService sectionTableLoadingService;

		internal string sectionDbPath;

		public void loadSync(string[] resourceFiles) {
		}

		private static void loadCsvString(string[] csvLines, SectionTableLoadingService sectionTableLoadingService, Action<ShapeInfo> consumeEntry) {
		}

		private static void loadAllFiles(string[] resourceFiles, SectionTableLoadingService sectionTableLoadingService, Action<ShapeInfo> consumeEntry) {
		}

		private static string sectionRecordsPath = Path.Combine(Globals.deflectionCachePath, "beamerSectionCache.sqlite");
	}
}

namespace beamer.db {
	internal class ReferenceShapeService {
		public SectionInfoDatabaseService sectionInfoDatabaseService;

		public void determineReferenceShapesNonThreadSafe() {
		}
	}
}

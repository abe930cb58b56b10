namespace beamer.db {
	internal class ReferenceShapeService {
		public SectionInfoDatabaseService sectionInfoDatabaseService;

		/// <summary>For each section type, the section whose area is the median of its type's: the one drawn for the type.</summary>
		public System.Collections.Generic.Dictionary<string, beamer.crosssection.info.ShapeInfo> referenceShapes = new System.Collections.Generic.Dictionary<string, beamer.crosssection.info.ShapeInfo>();

		/// <summary>
		/// Clears then refills a shared dictionary, so a reader during the run may see it partly
		/// filled.
		/// </summary>
		public void determineReferenceShapesNonThreadSafe() {
			this.referenceShapes.Clear();
			foreach (var type in System.Linq.Enumerable.GroupBy(this.sectionInfoDatabaseService.all, s => s.sectionType)) {
				var byArea = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(type, s => s.Area.value));
				// Upper median: 4 sections sorted by area give index 4 / 2 = 2, the third; 5 give
				// index 2, the middle one. A group is never empty.
				this.referenceShapes[type.Key] = byArea[byArea.Length / 2];
			}
		}
	}
}

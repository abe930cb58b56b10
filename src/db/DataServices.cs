/*
 * Builds the section data services and connects them in dependency order. wireUp creates the
 * database service first and hands it to the reference-shape service, then creates the parsing
 * service and hands it to the table loader, and last gives the loading service the database,
 * reference-shape and table-loading services. The three outward services are exposed through
 * properties with private setters; the parsing and table-loading services only through private
 * write-only ones.
 */
using beamer.crosssection.info;

namespace beamer.db {
	internal class DataServices {
		private SectionInfoDatabaseService _SectionInfoDatabaseService;
		private ReferenceShapeService _referenceShapeService;
		private DataLoadingService _dataLoadingService;
		private SectionInfoParsingService _sectionInfoParsingService;
		private SectionTableLoadingService _sectionTableLoadingService;

		public SectionInfoDatabaseService SectionInfoDatabaseService {
			get => _SectionInfoDatabaseService;
			private set => _SectionInfoDatabaseService = value;
		}

		public ReferenceShapeService ReferenceShapeService {
			get => _referenceShapeService;
			private set => _referenceShapeService = value;
		}

		public DataLoadingService DataLoadingService {
			get => _dataLoadingService;
			private set => _dataLoadingService = value;
		}

		private SectionInfoParsingService SectionInfoParsingService {
			set => _sectionInfoParsingService = value;
		}

		private SectionTableLoadingService SectionTableLoadingService {
			set => _sectionTableLoadingService = value;
		}

		/// <summary>Creates the database services and joins them.</summary>
		public void wireUp() {
			this.SectionInfoDatabaseService = new SectionInfoDatabaseService();
			// Reads the backing field assigned on the line above, so the database service must be
			// created first or this would receive null.
			this.ReferenceShapeService = new ReferenceShapeService { sectionInfoDatabaseService = this._SectionInfoDatabaseService };
			this.SectionInfoParsingService = new SectionInfoParsingService();
			// The same holds for the parsing service: it must exist before the table loader is
			// built.
			this.SectionTableLoadingService = new SectionTableLoadingService { sectionInfoParsingService = this._sectionInfoParsingService };
			// Built last because it takes all three services created above.
			this.DataLoadingService = new DataLoadingService {
				sectionInfoDatabaseService = this._SectionInfoDatabaseService,
				referenceShapeService = this._referenceShapeService,
				sectionTableLoadingService = this._sectionTableLoadingService,
			};
		}
	}
}

using System;
using System.Linq;
using beamer.crosssection.info;
using beamer.model.db;
using beamer.model.parser;

namespace beamer.db {
	internal class SectionSearchService {
		private static SectionSearchService _instance;

		private DataServices _dataServices;
		public static SectionSearchService instance { get => _instance; set => _instance = value; }

		internal DataServices dataServices { get => _dataServices; set => _dataServices = value; }

		/// <summary>The section tables shipped with the program.</summary>
		public static readonly string[] defaultResourceFiles = { "db/data/aisc_shapes.txt" };

		public void loadSync(string[] resourceFiles) {
			// Services are wired on the first load only; later loads add to the same database.
			if (this._dataServices == null) {
				this._dataServices = new DataServices();
				this._dataServices.wireUp();
			}
			this._dataServices.DataLoadingService.loadSync(resourceFiles);
		}

		/// <summary>
		///       The sections of a category (a section type or an industry type; all when null) whose designation matches the
		///       query (all when empty), sorted by a column of the tables (by designation when null), increasing or not.
		/// </summary>
		public ShapeInfo[] search(string query, string category = null, string sortColumn = null, bool increasing = true) {
			// loadSync must have run first. A null category means every section; otherwise it
			// names a section type or an industry type.
			ShapeInfo[] candidates = category == null
				? this._dataServices.SectionInfoDatabaseService.all
				: this._dataServices.SectionInfoDatabaseService.inCategory(category);
			// A null query parses as empty, which matches every section.
			TokenString parsed = parser.UserQueryService.instance.parse(query ?? "");
			ShapeInfo[] found = candidates.Where(s => parser.QueryEvaluationService.instance.matches(parsed, s)).ToArray();

			// Only called when sortColumn is set. Missing or non-numeric cells become NaN, which
			// OrderBy puts before every number. Invariant culture reads "1.5" the same in every
			// locale.
			Func<ShapeInfo, double> number = s =>
				s.StringValues.TryGetValue(sortColumn, out string v) && double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double d) ? d : double.NaN;
			// Designation order is ordinal ignoring case, so W10 precedes W8. OrderBy is stable,
			// so ties keep table order.
			IOrderedEnumerable<ShapeInfo> sorted = sortColumn == null
				? (increasing ? found.OrderBy(s => s.designationFPS ?? s.designationSI, StringComparer.OrdinalIgnoreCase) : found.OrderByDescending(s => s.designationFPS ?? s.designationSI, StringComparer.OrdinalIgnoreCase))
				: (increasing ? found.OrderBy(number) : found.OrderByDescending(number));
			return sorted.ToArray();
		}
	}
}

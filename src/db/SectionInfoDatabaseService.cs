using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using beamer.Constants;
using beamer.crosssection.info;
using beamer.model.enums;
using beamer.model.store;

namespace beamer.db {
	internal class SectionInfoDatabaseService {
		private readonly List<ShapeInfo> sections = new List<ShapeInfo>();
		/// <summary>
		/// Case-insensitive: "w8x10" finds W8X10. US and SI designations share this one index.
		/// </summary>
		private readonly Dictionary<string, ShapeInfo> byDesignation = new Dictionary<string, ShapeInfo>(System.StringComparer.OrdinalIgnoreCase);

		/// <summary>Every section loaded, in table order.</summary>
		public ShapeInfo[] all => this.sections.ToArray();

		/// <summary>Adds the sections to the database (kept in memory), indexed by their designations.</summary>
		public void loadIntoDBAndCache(List<ShapeInfo> sectionInfos) {
			// Appends, so loading the same tables twice stores each section twice.
			foreach (ShapeInfo section in sectionInfos) {
				// Search tokens are computed once per section, at load.
				section.tokenStrings = beamer.parser.ShapeInfoSearchTokenizer.instance.tokenize(section);
				this.sections.Add(section);
				// A later section with the same designation replaces the earlier one in the index,
				// while both stay in the list.
				foreach (string designation in new[] { section.designationFPS, section.designationSI }.Where(d => d != null))
					this.byDesignation[designation] = section;
			}
		}

		/// <summary>The section with this designation (US or SI), or null.</summary>
		public ShapeInfo findByDesignation(string designation) =>
			designation != null && this.byDesignation.TryGetValue(designation, out ShapeInfo section) ? section : null;

		/// <summary>The sections of a section type (see SectionTypes), or of an industry type (W, C, L, HSS...).</summary>
		public ShapeInfo[] inCategory(string category) =>
			this.sections.Where(s => s.sectionType == category || s.getText(beamer.model.db.shape_property_key.type) == category).ToArray();

		/// <summary>The section with this designation (the column name of its row in the tables), or null.</summary>
		public ShapeInfo ItemForColumnName(string designation) => this.findByDesignation(designation);

		/// <summary>The sections by category (the section picker's rows).</summary>
		public SectionInfoDatabaseService CrossSectionRows => this;

		/// <summary>The sections of a category (a section type or an industry type), in table order.</summary>
		public List<ShapeInfo> ts_category_index(string category) => this.inCategory(category).ToList();
	}
}

using System.Collections.Generic;
using System.Linq;
using beamer.crosssection.info;

namespace beamer.db {
	internal partial class SectionInfoDatabaseService {
		/// <summary>The section with this designation (the column name of its row in the tables), or null.</summary>
		public ShapeInfo ItemForColumnName(string designation) => this.findByDesignation(designation);

		/// <summary>The sections by category (the section picker's rows).</summary>
		public SectionInfoDatabaseService CrossSectionRows => this;

		/// <summary>The sections of a category (a section type or an industry type), in table order.</summary>
		public List<ShapeInfo> ts_category_index(string category) => this.inCategory(category).ToList();
	}
}

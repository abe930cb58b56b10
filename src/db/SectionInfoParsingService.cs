using beamer.crosssection.info;
using beamer.model.db;
using beamer.model.enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace beamer.db
{
	internal class SectionInfoParsingService {
		/// <summary>The values of the row being read, by column name.</summary>
		public Slate info = new Slate();

		/// <summary>The table's columns, and an empty record to start each row from.</summary>
		public Slate slate = new Slate();

		/// <summary>
		/// Copies share one column list; only the values differ.
		/// </summary>
		internal class Slate {
			public List<TableColumnInfo<string>> tableColumns = new List<TableColumnInfo<string>>();

			public readonly Dictionary<string, string> StringValues = new Dictionary<string, string>();

			/// <summary>
			/// A second value for the same column overwrites the first.
			/// </summary>
			public void put(string col, string value) => this.StringValues[col] = value;

			/// <summary>An empty record with the same columns.</summary>
			public Slate copyClear() => new Slate { tableColumns = this.tableColumns };
		}

		/// <summary>Sets the table's columns from its header: the first column, then the others in order.</summary>
		public void createColumn(string columnName, List<string> arguments) {
			// Index 0 is the first header column, the product type that getNewSectionInfo reads.
			// Columns the mapping does not know get null columnConfig and units.
			this.slate.tableColumns = new[] { columnName }.Concat(arguments)
				.Select((name, index) => new TableColumnInfo<string> {
					key = name,
					index = index,
					columnConfig = PropertyToColumnMappingService.instance.forColumn(name)?.columns.First(c => c.column == name),
					units = PropertyToColumnMappingService.instance.forColumn(name)?.columns.First(c => c.column == name).unitType,
				}).ToList();
			// Starts an empty row record for the new header; values read under an older header are
			// dropped.
			this.info = this.slate.copyClear();
		}

		public bool supportsShapeWithProductType(string productType) => IndustryShapeTypeMappingUtils.Instance.supports(productType);

		/// <summary>A section of the type named in the row's first column, its source row taken from the values read.</summary>
		public ShapeInfo getNewSectionInfo() {
			// Throws KeyNotFoundException when the row has no value for its first column.
			string productType = this.info.StringValues[this.slate.tableColumns[0].name];
			// A blank outside diameter counts as absent, so the HSS stays rectangular.
			bool round = this.info.StringValues.TryGetValue(shape_db_column.us_OD, out string od) && od.Trim().Length > 0;
			// Throws for a product type outside the mapping; check supportsShapeWithProductType
			// first.
			string sectionType = IndustryShapeTypeMappingUtils.Instance.sectionTypeFor(productType, round);
			// A section type with no arm here throws ArgumentException.
			ShapeInfo section = sectionType switch {
				SectionTypes.i_beam => new IBeamSectionInfo(),
				SectionTypes.c_channel => new CChannelSectionInfo(),
				SectionTypes.lipped_c_channel => new LippedCChannelSectionInfo(),
				SectionTypes.angle => new AngleWebFlangeSectionInfo(),
				SectionTypes.lipped_angle => new LippedAngleWebFlangeSectionInfo(),
				SectionTypes.t_beam => new TBeamSectionInfo(),
				SectionTypes.lipped_z => new LippedZSectionInfo(),
				SectionTypes.round_pipe => new RoundPipeSectionInfo(),
				SectionTypes.round_solid => new SolidRoundSectionInfo(),
				SectionTypes.rectangular_pipe => new RectangularPipeFlangeSectionInfo(),
				SectionTypes.rectangular_solid => new RectangularSolidSectionInfo(),
				_ => throw new ArgumentException($"No section info for section type '{sectionType}'")
			};
			section.sectionType = sectionType;
			// Columns are grouped by name, so a header repeating a name keeps every position of
			// it. A missing value becomes an empty cell, one cell per column in header order.
			section.sourceData = new Row(
				this.slate.tableColumns.GroupBy(c => c.name).ToDictionary(g => g.Key, g => g.Select(c => (c, c.index)).ToArray()),
				this.slate.tableColumns.Select(c => this.info.StringValues.TryGetValue(c.name, out string v) ? v : "").ToArray());
			return section;
		}
	}
}

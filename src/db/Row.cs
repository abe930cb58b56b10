/*
 * Holds the cell strings of one section-table row, keeping the array as passed.
 */
using System.Collections.Generic;
using beamer.model.db;

namespace beamer.db {
	internal class Row {
		private readonly string[] cells;

		public Row(Dictionary<string, (TableColumnInfo<string>, int)[]> columnIndex, string[] cells) {
			this.cells = cells;
		}
	}
}

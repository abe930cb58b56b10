/*
 * Streams a tab-separated section table and turns its rows into ShapeInfo objects. Lines before
 * the header, which starts with "PROFILE, SERIES" and a tab, are skipped. The header defines the
 * columns on sectionInfoParsingService. Each later row whose first field names a supported product
 * type is written into the service's shared working info, copied into a new ShapeInfo, and handed
 * to consumeEntry. The working info is then reset for the next row. sectionInfoParsingService must
 * be set before parseFile is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using beamer.crosssection.info;
using beamer.model.db;

namespace beamer.db {
	/// <summary>
	///       Service class for parsing section data tables and creating <see cref="ShapeInfo"/>.
	/// </summary>
	internal class SectionTableLoadingService {
		public SectionInfoParsingService sectionInfoParsingService;

		/// <summary>
		///       Iteratively parses a file.
		/// </summary>
		/// <param name="getNextLine">A function used to get the next line in the section data tables.</param>
		/// <param name="consumeEntry">Receives each constructed <see cref="ShapeInfo"/>.</param>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void parseFile(Func<string> getNextLine, Action<ShapeInfo> consumeEntry) {
			// Rows are only processed once this is true, so stringColumns is always set by the
			// time consume_row runs.
			bool found_header = false;

			TableColumnInfo<string>[] stringColumns = null;

			// One set is reused across all rows and cleared at the start of each. It records which
			// column names the current row has written.
			HashSet<string> encounteredColumns = new HashSet<string>();
			void consume_row(string[] cells) {
				encounteredColumns.Clear();
				void process_column(TableColumnInfo<String> info) {
					// With a repeated header name, the first occurrence seeds an empty value and
					// later ones are only logged. Every occurrence still writes at the put below,
					// so the last one's cell wins.
					if (!encounteredColumns.Contains(info.name)) {
						this.sectionInfoParsingService.info.put(info.name, "");
						encounteredColumns.Add(info.name);
					} else {
						Console.WriteLine($"Duplicate column: '{info.name}'");
					}

					// A row with fewer cells than the header gives "" for the missing columns.
					this.sectionInfoParsingService.info.put(info.name, info.index < cells.Length ? cells[info.index] : "");
				}

				stringColumns.Do(process_column);

				// Drops keys left in the working info that this row did not write, so stale values
				// cannot reach the new section.
				this.sectionInfoParsingService.info.StringValues
					.Keys.AsEnumerable()
					.Matching(x => !encounteredColumns.Any(y => x == y))
					.Do(x => this.sectionInfoParsingService.info.StringValues.Remove(x));

				ShapeInfo __section = this.sectionInfoParsingService.getNewSectionInfo();
				// Only this row's columns are copied, and each goes through the working info so it
				// has already been sanitized by put.
				encounteredColumns.Do(col => __section.StringValues[col] = this.sectionInfoParsingService.info.StringValues[col]);
				consumeEntry(__section);

				// Replaces the working info with a cleared copy of slate before the next row is
				// read.
				this.sectionInfoParsingService.info = this.sectionInfoParsingService.slate.copyClear();
				Database.config.advanceProgressBar(1, $"{__section.sectionType} {__section.dbDisplayString[0]}");
			}

			// Reading stops when getNextLine returns null. A file with no header line produces no
			// entries and no columns.
			for(string line = getNextLine() ; line != null ; line = getNextLine()) {
				if (!found_header) {
					// skip past noise lines at head of file
					if (!line.StartsWith("PROFILE, SERIES" + "\t"))
						continue;
					
					// Only the first matching line counts as the header; a later line like it is
					// treated as a data row.
					found_header = true;

					parseColumnHeader(line, out string columnName, out List<string> arguments);

					this.sectionInfoParsingService.createColumn(columnName, arguments);
					// Only string-typed columns are filled from rows; other column types are
					// ignored here.
					stringColumns = this.sectionInfoParsingService.slate.tableColumns.Where(c => c.type == typeof(string)).Cast<TableColumnInfo<String>>().ToArray();

					continue;
				}

				// For example, "PIPE\t..." gives the product type "PIPE".
				string product_type = line.Split('\t')[0];

				bool interrupt = false;
				// Unsupported rows are always skipped. "PIPE" and any other unknown type differ
				// only in the message printed.
				if (!this.sectionInfoParsingService.supportsShapeWithProductType(product_type)) {
					switch(product_type) {
						case "PIPE":
							Console.WriteLine($"Skipping category {product_type} for now...");
							interrupt = true;
							break;
						default:
							Console.WriteLine($"Unknown category: {product_type}!");
							interrupt = true;
							break;
					}
				}

				if (interrupt)
					continue;

				consume_row(line.Split('\t'));
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void parseColumnHeader(string src, out string columnName, out List<string> arguments) {
			List<string> tokens;
			tokens = src.Split('\t').ToList();

			columnName = tokens[0];

			arguments = tokens.Count > 1
				? tokens.Skip(1).Select(s => s.Trim()).ToList()
				: new List<string>();
		}
	}
}

/*
 * Loads section tables from disk into the section database. Each file is opened, unpacked with
 * GZip when its name ends in .gz, read whole and split into lines, and the lines are handed one by
 * one to the table parser, whose sections are gathered in a list. Only after every file is read
 * does the list go into the database, and the reference shapes are chosen after that, since they
 * are picked from the database's contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

		/// <summary>
		///       Reads the section tables (paths relative to the program's folder, or absolute; .gz files are unpacked),
		///       puts their sections into the database and picks the reference shapes.
		/// </summary>
		public void loadSync(string[] resourceFiles) {
			List<ShapeInfo> sections = new List<ShapeInfo>();
			// Files are read in the order given; a file that cannot be opened throws and stops the
			// load before anything reaches the database.
			loadAllFiles(resourceFiles, this.sectionTableLoadingService, sections.Add);
			this.sectionInfoDatabaseService.loadIntoDBAndCache(sections);
			this.referenceShapeService.determineReferenceShapesNonThreadSafe();
		}

		private static void loadCsvString(string[] csvLines, SectionTableLoadingService sectionTableLoadingService, Action<ShapeInfo> consumeEntry) {
			int next = 0;
			// The parser pulls lines through this reader; once every line has been given, it
			// returns null to mark the end.
			sectionTableLoadingService.parseFile(() => next < csvLines.Length ? csvLines[next++] : null, consumeEntry);
		}

		private static void loadAllFiles(string[] resourceFiles, SectionTableLoadingService sectionTableLoadingService, Action<ShapeInfo> consumeEntry) {
			foreach (string resourceFile in resourceFiles) {
				string path = Path.IsPathRooted(resourceFile) ? resourceFile : Path.Combine(AppContext.BaseDirectory, resourceFile);
				using Stream file = File.OpenRead(path);
				using Stream stream = path.EndsWith(".gz") ? new GZipStream(file, CompressionMode.Decompress) : file;
				using StreamReader reader = new StreamReader(stream);
				// Splitting on \n and trimming \r reads both line-ending styles: "a\r\nb\r\n"
				// gives "a", "b" and an empty last line.
				string[] lines = reader.ReadToEnd().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
				loadCsvString(lines, sectionTableLoadingService, consumeEntry);
			}
		}

		private static string sectionRecordsPath = Path.Combine(Globals.deflectionCachePath, "beamerSectionCache.sqlite");
	}
}

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using beamer.model.material;

namespace beamer.material {
	internal static class MaterialService {
		/// <summary>
		/// The library's search: the records of <see cref="MaterialInfoDatabase"/> in which every word of
		/// <paramref name="filter"/> appears (any case) in the name, category, country, standard, grade or species;
		/// all of them for an empty filter.
		/// </summary>
		public static material_db_record[] search(string filter) {
			// A null separator splits on any whitespace. A null or blank filter yields no words,
			// and All over no words is true, so every record matches.
			var words = (filter ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			// Each word may be found in a different field, by substring: "36" finds A36.
			return MaterialInfoDatabase.data.Where(r => words.All(w => fields(r).Any(f => f != null && f.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0))).ToArray();
		}

		/// <summary>The list section a record is shown under: its category and its country (steels by region).</summary>
		public static (string category, string country) sectionOf(material_db_record r) => (r.category, r.country);

		/// <summary>The record with the given id (a design's material reference), or null.</summary>
		public static material_db_record find(string id) => id == null ? null : MaterialInfoDatabase.data.FirstOrDefault(r => r.id == id);

		/// <summary>
		/// Null fields are skipped by search; the name key's underscores read as spaces.
		/// </summary>
		static string[] fields(material_db_record r) => new[] { r.nameKey?.Replace('_', ' '), r.category, r.country, r.standardCode, r.gradeCode, r.speciesKey, r.gradeKey };
	}
}

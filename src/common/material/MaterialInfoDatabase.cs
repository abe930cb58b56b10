/*
 * Keeps the material records that searching and lookup walk in one static array, joined from the
 * US base, Japanese, European, Chinese, Indian and other-material lists, and offers three default
 * records picked by grade. init rebuilds the array from those lists, discarding anything add
 * appended before it.
 */
using System.Linq;
using beamer.material.data;
using beamer.model.material;

namespace beamer.material {
	internal static class MaterialInfoDatabase {
		// Initialize to all known materials.
		internal static material_db_record[] data = USSteels.baseList.Concat(JPSteels.list).Concat(EUSteels.list).Concat(CNSteels.list).Concat(INSteels.list).Concat(OtherMaterials.list).ToArray();
		private static bool includeLegacy = false;

		/// <summary>
		/// Single throws unless exactly one base US record has grade A36.
		/// </summary>
		public static material_db_record A36 => USSteels.baseList.Where((e) => e.gradeCode is "A36").Single();

		public static material_db_record WroughtAluminumAlloy6061 => OtherMaterials.list.Where((e) => e.gradeCode.StartsWith("6061 T6")).Single();

		public static material_db_record LegacyWhiteSpruce => OtherMaterials.list.Where((e) => e.standardCode is "Solid Wood" && e.gradeCode is "Spruce").Single();

		public static void init(bool isPlus) {
			data = USSteels.baseList.Concat(JPSteels.list).Concat(EUSteels.list).Concat(CNSteels.list).Concat(INSteels.list).Concat(OtherMaterials.list).ToArray();
		}
		
		public static void add(material_db_record[] entries) {
			data = data.Concat(entries).ToArray();
		}
	}
}

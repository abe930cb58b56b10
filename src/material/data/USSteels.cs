using beamer.model.material;

namespace beamer.material.data {
	internal static class USSteels {
		public static material_db_record[] baseList;
		public static material_db_record[] advancedList;
	}
}

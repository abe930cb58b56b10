using beamer.model.material;

namespace beamer.material.data {
	internal static class EUSteels {
		public static material_db_record[] list;
	}
}

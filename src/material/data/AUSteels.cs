using beamer.model.material;

namespace beamer.material.data {
	internal static class AUSteels {
		public static material_db_record[] list;
	}
}

using beamer.model.material;

namespace beamer.material.data {
	internal static class OtherMaterials {
		public static material_db_record[] list;
	}
}

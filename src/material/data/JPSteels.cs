/*
 * Lists Japanese JIS steel grades from G 3101, G 3106 and G 3136, each with a 205 GPa modulus and
 * 7850 kg/m³ density; the number in each grade equals its second strength, e.g. SS400 has 400 MPa.
 */
using beamer.model.material;
using static beamer.material.data.MaterialDataUnits;

namespace beamer.material.data {
	internal static class JPSteels {
		public static material_db_record[] list;

		static JPSteels() {
			list = new material_db_record[] {
				steel("JP", "JIS G 3101", "SS400", GPa(205), kgPerM3(7850), MPa(245), MPa(400)),
				steel("JP", "JIS G 3106", "SM400A", GPa(205), kgPerM3(7850), MPa(245), MPa(400)),
				steel("JP", "JIS G 3106", "SM490A", GPa(205), kgPerM3(7850), MPa(325), MPa(490)),
				steel("JP", "JIS G 3136", "SN400B", GPa(205), kgPerM3(7850), MPa(235), MPa(400)),
				steel("JP", "JIS G 3136", "SN490B", GPa(205), kgPerM3(7850), MPa(325), MPa(490)),
			};
		}
	}
}

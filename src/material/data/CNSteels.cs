/*
 * Lists Chinese structural steel grades from GB/T 700 and GB/T 1591, each with a 206 GPa modulus,
 * 7850 kg/m³ density and two strengths in MPa.
 */
using beamer.model.material;
using static beamer.material.data.MaterialDataUnits;

namespace beamer.material.data {
	internal static class CNSteels {
		public static material_db_record[] list;

		static CNSteels() {
			list = new material_db_record[] {
				steel("CN", "GB/T 700", "Q235", GPa(206), kgPerM3(7850), MPa(235), MPa(370)),
				steel("CN", "GB/T 1591", "Q345", GPa(206), kgPerM3(7850), MPa(345), MPa(470)),
				steel("CN", "GB/T 1591", "Q355", GPa(206), kgPerM3(7850), MPa(355), MPa(470)),
				steel("CN", "GB/T 1591", "Q390", GPa(206), kgPerM3(7850), MPa(390), MPa(490)),
				steel("CN", "GB/T 1591", "Q420", GPa(206), kgPerM3(7850), MPa(420), MPa(520)),
			};
		}
	}
}

/*
 * Lists European steel grades from EN 10025-2 and the H-suffixed grades of EN 10210-1, each with a
 * 210 GPa modulus, 7850 kg/m³ density and two strengths in MPa.
 */
using beamer.model.material;
using static beamer.material.data.MaterialDataUnits;

namespace beamer.material.data {
	internal static class EUSteels {
		public static material_db_record[] list;

		static EUSteels() {
			// Same-named grades under the two standards stay separate records: S355 and S355H
			// differ in their second strength, 490 against 510 MPa.
			list = new material_db_record[] {
				steel("EU", "EN 10025-2", "S235", GPa(210), kgPerM3(7850), MPa(235), MPa(360)),
				steel("EU", "EN 10025-2", "S275", GPa(210), kgPerM3(7850), MPa(275), MPa(430)),
				steel("EU", "EN 10025-2", "S355", GPa(210), kgPerM3(7850), MPa(355), MPa(490)),
				steel("EU", "EN 10025-2", "S450", GPa(210), kgPerM3(7850), MPa(440), MPa(550)),
				steel("EU", "EN 10210-1", "S235H", GPa(210), kgPerM3(7850), MPa(235), MPa(360)),
				steel("EU", "EN 10210-1", "S275H", GPa(210), kgPerM3(7850), MPa(275), MPa(430)),
				steel("EU", "EN 10210-1", "S355H", GPa(210), kgPerM3(7850), MPa(355), MPa(510)),
			};
		}
	}
}

/*
 * Lists Indian IS 2062 steel grades E250 to E450, each with a 200 GPa modulus and 7850 kg/m³
 * density; the number in each grade equals its first strength, e.g. E250 has 250 MPa.
 */
using beamer.model.material;
using static beamer.material.data.MaterialDataUnits;

namespace beamer.material.data {
	internal static class INSteels {
		public static material_db_record[] list;

		static INSteels() {
			list = new material_db_record[] {
				steel("IN", "IS 2062", "E250", GPa(200), kgPerM3(7850), MPa(250), MPa(410)),
				steel("IN", "IS 2062", "E300", GPa(200), kgPerM3(7850), MPa(300), MPa(440)),
				steel("IN", "IS 2062", "E350", GPa(200), kgPerM3(7850), MPa(350), MPa(490)),
				steel("IN", "IS 2062", "E410", GPa(200), kgPerM3(7850), MPa(410), MPa(540)),
				steel("IN", "IS 2062", "E450", GPa(200), kgPerM3(7850), MPa(450), MPa(570)),
			};
		}
	}
}

/*
 * Lists Australian and New Zealand structural steel grades, each built by the steel helper with a
 * modulus in GPa, a density in kg/m³ and two strengths in MPa.
 */
using beamer.model.material;
using static beamer.material.data.MaterialDataUnits;

namespace beamer.material.data {
	internal static class AUSteels {
		public static material_db_record[] list;

		/// <summary>
		/// Runs before list is first read, so callers see it filled.
		/// </summary>
		static AUSteels() {
			list = new material_db_record[] {
				steel("AU", "AS/NZS 3679.1", "300", GPa(200), kgPerM3(7850), MPa(300), MPa(440)),
				steel("AU", "AS/NZS 3679.1", "350", GPa(200), kgPerM3(7850), MPa(340), MPa(480)),
				steel("AU", "AS/NZS 3678", "250", GPa(200), kgPerM3(7850), MPa(250), MPa(410)),
				steel("AU", "AS/NZS 3678", "350", GPa(200), kgPerM3(7850), MPa(340), MPa(450)),
				steel("AU", "AS/NZS 1163", "C350L0", GPa(200), kgPerM3(7850), MPa(350), MPa(430)),
				steel("AU", "AS/NZS 1163", "C450L0", GPa(200), kgPerM3(7850), MPa(450), MPa(500)),
			};
		}
	}
}

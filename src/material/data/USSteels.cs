/*
 * Lists US ASTM structural steels in US units, each with a 29000 ksi modulus, a 490 pcf density
 * and two strengths in ksi, split into a base list and an advanced list filled by the static
 * constructor.
 */
using beamer.model.material;
using static beamer.material.data.MaterialDataUnits;

namespace beamer.material.data {
	internal static class USSteels {
		/// <summary>
		/// MaterialInfoDatabase builds its data and its A36 lookup from this list.
		/// </summary>
		public static material_db_record[] baseList;
		public static material_db_record[] advancedList;

		static USSteels() {
			// A500 Gr. B appears twice, once per standard text, with first strengths of 46 and 42
			// ksi, so a lookup by grade alone finds two records.
			baseList = new material_db_record[] {
				steel("US", "ASTM A36", "A36", ksi(29000), pcf(490), ksi(36), ksi(58)),
				steel("US", "ASTM A572", "A572 Gr. 50", ksi(29000), pcf(490), ksi(50), ksi(65)),
				steel("US", "ASTM A992", "A992", ksi(29000), pcf(490), ksi(50), ksi(65)),
				steel("US", "ASTM A500 (rectangular HSS)", "A500 Gr. B", ksi(29000), pcf(490), ksi(46), ksi(58)),
				steel("US", "ASTM A500 (round HSS)", "A500 Gr. B", ksi(29000), pcf(490), ksi(42), ksi(58)),
				steel("US", "ASTM A53", "A53 Gr. B", ksi(29000), pcf(490), ksi(35), ksi(60)),
			};
			// A500 Gr. C likewise appears once for each A500 standard text.
			advancedList = new material_db_record[] {
				steel("US", "ASTM A500 (rectangular HSS)", "A500 Gr. C", ksi(29000), pcf(490), ksi(50), ksi(62)),
				steel("US", "ASTM A500 (round HSS)", "A500 Gr. C", ksi(29000), pcf(490), ksi(46), ksi(62)),
				steel("US", "ASTM A588", "A588", ksi(29000), pcf(490), ksi(50), ksi(70)),
				steel("US", "ASTM A913", "A913 Gr. 65", ksi(29000), pcf(490), ksi(65), ksi(80)),
			};
		}
	}
}

/*
 * Shorthands for writing the material tables. Each unit function pairs a number with that unit's
 * key, and steel builds a steel grade's record from its country, standard and grade codes and its
 * four properties.
 */
using beamer.model.material;
using beamer.model.nls;
using jalrofen.numerics;

namespace beamer.material.data {
	/// <summary>The units the material tables are written in, and the record of a structural steel grade.</summary>
	internal static class MaterialDataUnits {
		public static value_with_units MPa(double v) => new value_with_units(v, PressureUnits.Mpa.key);
		public static value_with_units GPa(double v) => new value_with_units(v, PressureUnits.Gpa.key);
		public static value_with_units ksi(double v) => new value_with_units(v, PressureUnits.Ksi.key);
		public static value_with_units kgPerM3(double v) => new value_with_units(v, MassVolumeDensityUnits.KilogramsPerCubicMeter.key);
		public static value_with_units pcf(double v) => new value_with_units(v, MassVolumeDensityUnits.PoundsPerCubicFoot.key);

		/// <summary>
		/// The id joins country, standard and grade with hyphens, lowercases them and turns spaces
		/// into hyphens: "XX", "STD 1", "G 2" gives "xx-std-1-g-2".
		/// </summary>
		public static material_db_record steel(string country, string standardCode, string gradeCode, value_with_units E, value_with_units density, value_with_units fy, value_with_units fu) => new material_db_record {
			id = (country + "-" + standardCode + "-" + gradeCode).ToLowerInvariant().Replace(' ', '-'),
			nameKey = NLMaterialStrings.steel,
			category = MaterialCategory.Steel,
			country = country,
			standardCode = standardCode,
			gradeCode = gradeCode,
			elasticModulus = E,
			weightDensity = density,
			yieldStrength = fy,
			ultimateStrengthTension = fu,
		};
	}
}

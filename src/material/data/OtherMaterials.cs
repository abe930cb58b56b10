/*
 * Lists the materials outside the regional steel lists: aluminium alloys, cast irons, copper
 * alloys, a magnesium alloy, stainless and tool steel, titanium, concrete, reinforced plastics and
 * wood, built once by the static constructor. Unlike the regional lists, each record is written
 * out with named fields, and only the strengths given for a material are set: the cast irons,
 * concrete, plastics and wood have no yield strength, and shear strength appears on only some.
 * Fields left out keep their default value. MaterialInfoDatabase appends this list last to its
 * data and picks two of its records by their text.
 */
using beamer.model.material;
using beamer.model.nls;
using static beamer.material.data.MaterialDataUnits;

namespace beamer.material.data {
	/// <summary>
	/// Other code depends on exact text here: MaterialInfoDatabase finds the 6061 record by a grade
	/// starting with "6061 T6" and the spruce record by standard "Solid Wood" with grade "Spruce",
	/// each through Single, so renaming either grade or adding a second matching record makes those
	/// lookups throw. MaterialService.find matches a design's material reference against id, so ids
	/// must stay unique and unchanged for a design's reference to keep resolving.
	/// </summary>
	internal static class OtherMaterials {
		// Hibbeler, Mechanics of Materials: average properties (wood: tension across the grain, compression and shear along it).
		public static material_db_record[] list;

		/// <summary>
		/// Runs before the first access to list, so readers see it filled.
		/// </summary>
		static OtherMaterials() {
			// MaterialService's search matches each query word against nameKey with underscores
			// read as spaces, and against category, standardCode and gradeCode, so a query such as
			// "cast iron 20" finds the gray cast iron record through its standard and grade. These
			// records set no country, so sectionOf files them under their category with the
			// default country value.
			list = new material_db_record[] {
				new material_db_record { id = "wrought-aluminum-2014-t6", nameKey = NLMaterialStrings.wrought_aluminum, category = MaterialCategory.Aluminum, standardCode = "Wrought Aluminum", gradeCode = "2014 T6", elasticModulus = GPa(73.1), weightDensity = kgPerM3(2790), yieldStrength = MPa(414), ultimateStrengthTension = MPa(469), ultimateStrengthShear = MPa(290) },
				new material_db_record { id = "wrought-aluminum-6061-t6", nameKey = NLMaterialStrings.wrought_aluminum, category = MaterialCategory.Aluminum, standardCode = "Wrought Aluminum", gradeCode = "6061 T6", elasticModulus = GPa(68.9), weightDensity = kgPerM3(2710), yieldStrength = MPa(255), ultimateStrengthTension = MPa(290), ultimateStrengthShear = MPa(186) },
				new material_db_record { id = "gray-cast-iron-astm-20", nameKey = NLMaterialStrings.gray_cast_iron, category = MaterialCategory.CastIron, standardCode = "Gray Cast Iron", gradeCode = "ASTM 20", elasticModulus = GPa(67.0), weightDensity = kgPerM3(7190), ultimateStrengthTension = MPa(179), ultimateStrengthCompression = MPa(669) },
				new material_db_record { id = "malleable-cast-iron-astm-a197", nameKey = NLMaterialStrings.malleable_cast_iron, category = MaterialCategory.CastIron, standardCode = "Malleable Cast Iron", gradeCode = "ASTM A-197", elasticModulus = GPa(172), weightDensity = kgPerM3(7280), ultimateStrengthTension = MPa(276), ultimateStrengthCompression = MPa(572) },
				new material_db_record { id = "red-brass-c83400", nameKey = NLMaterialStrings.red_brass_copper, category = MaterialCategory.Copper, standardCode = "Red Brass", gradeCode = "C83400", elasticModulus = GPa(101), weightDensity = kgPerM3(8740), yieldStrength = MPa(70.0), ultimateStrengthTension = MPa(241) },
				new material_db_record { id = "bronze-c86100", nameKey = NLMaterialStrings.bronze_copper, category = MaterialCategory.Copper, standardCode = "Bronze", gradeCode = "C86100", elasticModulus = GPa(103), weightDensity = kgPerM3(8830), yieldStrength = MPa(345), ultimateStrengthTension = MPa(655) },
				new material_db_record { id = "magnesium-am1004-t61", nameKey = NLMaterialStrings.magnesium_alloy, category = MaterialCategory.Magnesium, standardCode = "Magnesium Alloy", gradeCode = "Am 1004-T61", elasticModulus = GPa(44.7), weightDensity = kgPerM3(1830), yieldStrength = MPa(152), ultimateStrengthTension = MPa(276), ultimateStrengthShear = MPa(152) },
				new material_db_record { id = "stainless-steel-304", nameKey = NLMaterialStrings.stainless_steel, category = MaterialCategory.Steel, standardCode = "Stainless Steel", gradeCode = "304", elasticModulus = GPa(193), weightDensity = kgPerM3(7860), yieldStrength = MPa(207), ultimateStrengthTension = MPa(517) },
				new material_db_record { id = "tool-steel-l2", nameKey = NLMaterialStrings.tool_steel, category = MaterialCategory.Steel, standardCode = "Tool Steel", gradeCode = "L2", elasticModulus = GPa(200), weightDensity = kgPerM3(8160), yieldStrength = MPa(703), ultimateStrengthTension = MPa(800) },
				new material_db_record { id = "titanium-ti-6al-4v", nameKey = NLMaterialStrings.titanium, category = MaterialCategory.Titanium, standardCode = "Titanium Alloy", gradeCode = "Ti-6Al-4V", elasticModulus = GPa(120), weightDensity = kgPerM3(4430), yieldStrength = MPa(924), ultimateStrengthTension = MPa(1000) },
				new material_db_record { id = "concrete-low-strength", nameKey = NLMaterialStrings.low_strength_concrete, category = MaterialCategory.Concrete, standardCode = "Concrete", gradeCode = "Low Strength", elasticModulus = GPa(22.1), weightDensity = kgPerM3(2380), ultimateStrengthCompression = MPa(12) },
				new material_db_record { id = "concrete-high-strength", nameKey = NLMaterialStrings.high_strength_concrete, category = MaterialCategory.Concrete, standardCode = "Concrete", gradeCode = "High Strength", elasticModulus = GPa(29.0), weightDensity = kgPerM3(2370), ultimateStrengthCompression = MPa(38) },
				new material_db_record { id = "plastic-kevlar-49", nameKey = NLMaterialStrings.kevlar_reinforced_plastic_49, category = MaterialCategory.Plastic, standardCode = "Reinforced Plastic", gradeCode = "Kevlar 49", elasticModulus = GPa(131), weightDensity = kgPerM3(1450), ultimateStrengthTension = MPa(717), ultimateStrengthCompression = MPa(483), ultimateStrengthShear = MPa(20.3) },
				new material_db_record { id = "plastic-30-percent-glass", nameKey = NLMaterialStrings.reinforced_plastic_30_percent_glass, category = MaterialCategory.Plastic, standardCode = "Reinforced Plastic", gradeCode = "30% Glass", elasticModulus = GPa(72.4), weightDensity = kgPerM3(1450), ultimateStrengthTension = MPa(90), ultimateStrengthCompression = MPa(131) },
				new material_db_record { id = "wood-douglas-fir", nameKey = NLMaterialStrings.structural_douglas_fir, category = MaterialCategory.Wood, standardCode = "Solid Wood", gradeCode = "Douglas Fir", elasticModulus = GPa(13.1), weightDensity = kgPerM3(470), ultimateStrengthTension = MPa(2.1), ultimateStrengthCompression = MPa(26), ultimateStrengthShear = MPa(6.2) },
				new material_db_record { id = "wood-white-spruce", nameKey = NLMaterialStrings.structural_white_spruce, category = MaterialCategory.Wood, standardCode = "Solid Wood", gradeCode = "Spruce", elasticModulus = GPa(9.65), weightDensity = kgPerM3(360), ultimateStrengthTension = MPa(2.5), ultimateStrengthCompression = MPa(36), ultimateStrengthShear = MPa(6.7) },
			};
		}
	}
}

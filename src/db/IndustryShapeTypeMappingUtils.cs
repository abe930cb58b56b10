using System.Collections.Generic;
using beamer.model;
using beamer.model.db;
using beamer.model.render;

namespace beamer.db {
	internal class IndustryShapeTypeMappingUtils {
		public static readonly IndustryShapeTypeMappingUtils Instance = new IndustryShapeTypeMappingUtils();

		private readonly HashSet<string> supportedTypes;

		/// <summary>The industry shape types (first column of the section tables) and the section type each is drawn as.</summary>
		private readonly Dictionary<string, string> sectionTypeByProductType = new Dictionary<string, string> {
			{ "W", SectionTypes.i_beam }, { "S", SectionTypes.i_beam }, { "M", SectionTypes.i_beam }, { "HP", SectionTypes.i_beam },
			{ "C", SectionTypes.c_channel }, { "MC", SectionTypes.c_channel },
			{ "L", SectionTypes.angle },
			{ "WT", SectionTypes.t_beam }, { "MT", SectionTypes.t_beam }, { "ST", SectionTypes.t_beam },
			{ "HSS", SectionTypes.rectangular_pipe },
		};

		private IndustryShapeTypeMappingUtils() {
			// Same keys as the map, so any type that supports accepts can be looked up by
			// sectionTypeFor.
			this.supportedTypes = new HashSet<string>(this.sectionTypeByProductType.Keys);
		}

		/// <summary>
		/// Exact, case-sensitive match: "W" is supported, "w" is not. sectionTypeFor below throws
		/// for any type this rejects. HSS with an outside diameter gives round_pipe; without one it
		/// gives rectangular_pipe.
		/// </summary>
		public bool supports(string productType) => productType != null && this.supportedTypes.Contains(productType);

		/// <summary>The section type of a product type; a round HSS (one with an outside diameter) is a round pipe.</summary>
		public string sectionTypeFor(string productType, bool hasOutsideDiameter) =>
			productType == "HSS" && hasOutsideDiameter ? SectionTypes.round_pipe : this.sectionTypeByProductType[productType];
	}
}

using System;
using System.Linq;
using beamer.crosssection.info;
using beamer.db;
using beamer.model.db;
using ixsavo.model.design;

namespace ixsavo.view.design.editor
{
	/// <summary>
	/// The diagrams' checks at the ruler, made as this program's strength checks are (stress_checks): the moment's
	/// extreme-fibre stress M/S against the bending strength (sagging) or the negative bending strength (hogging; else
	/// the bending strength), without one the yield strength; the average shear stress V/A against the shear strength; the deflection against L/denominator.
	/// S is the section's elastic modulus from the section tables (about the axis it bends on), else I over half its depth; a section
	/// of the design's own, its outline's. Internal units.
	/// Ratios (demand / capacity, above 1 fails); null where the design gives nothing to check against.
	/// </summary>
	static class diagram_limit_checks
	{
		public static double? momentRatio(BeamAnalysisFile design, double moment)
		{
			var material = design?.material;
			double? positive = (material?.bendingStrength ?? material?.yieldStrength)?.value;
			double? negative = material?.negativeBendingStrength?.value ?? positive;
			var strength = moment >= 0 ? positive : negative;
			var modulus = sectionModulus(design);
			if (!(strength > 0) || !(modulus > 0)) return null;
			return Math.Abs(moment) / modulus.Value / strength.Value;
		}

		/// <summary>A bending stress (either fibre) against the bending strength (tension, compression: the negative one, else the bending strength).</summary>
		public static double? bendingStressRatio(BeamAnalysisFile design, double stress)
		{
			var material = design?.material;
			double? positive = (material?.bendingStrength ?? material?.yieldStrength)?.value;
			double? negative = material?.negativeBendingStrength?.value ?? positive;
			var strength = stress >= 0 ? positive : negative;
			if (!(strength > 0)) return null;
			return Math.Abs(stress) / strength.Value;
		}

		public static double? shearRatio(BeamAnalysisFile design, double shear)
		{
			double? strength = design?.material?.shearStrength?.value;
			double? area = design?.crossSection?.area.value;
			if (!(strength > 0) || !(area > 0)) return null;
			return Math.Abs(shear) / area.Value / strength.Value;
		}

		/// <summary>The deflection at a point against the limit L/denominator (as deflection_checks does for the largest).</summary>
		public static double? deflectionRatio(BeamAnalysisFile design, double deflection, decimal? denominator)
		{
			double? length = design?.beamLength.value;
			if (!(denominator > 0) || !(length > 0)) return null;
			return Math.Abs(deflection) / (length.Value / (double)denominator.Value);
		}

		public static double? sectionModulus(BeamAnalysisFile design)
		{
			var shape = section(design);
			// A section of the design's own: its outline's, turned as the design turns it (none with only I and A).
			if (shape == null) return design?.crossSectionPropertyResults.total.elastic_section_modulus_x is double own && own > 0 ? own : null;
			var turned = design.getRotationDegreesClockwiseIntValue() % 180 != 0;
			var s = shape.getOptionalValue(turned ? shape_property_key.elastic_section_modulus_yy : shape_property_key.elastic_section_modulus_xx)?.value;
			if (s > 0) return s;
			double? inertia = design.crossSection?.momentOfInertia.value, depth = shape.getOptionalValue(turned ? shape_property_key.width : shape_property_key.depth)?.value;
			return inertia > 0 && depth > 0 ? inertia / (depth / 2) : null;
		}

		/// <summary>The design's section in the section tables (by its designation), or null.</summary>
		internal static ShapeInfo section(BeamAnalysisFile design)
		{
			var id = design?.crossSection?.reference?.designationId;
			beamer.view.services.CrossSectionApi.loadSync();
			var search = SectionSearchService.instance;
			if (string.IsNullOrEmpty(id) || search == null) return null;
			var designation = id.Substring(id.IndexOf(':') + 1);
			return search.search(designation).FirstOrDefault(s => s.designationId == id);
		}
	}
}

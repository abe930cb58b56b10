/*
 * Extension methods through which a BeamDesignViewController asks diagram_limit_checks for a ratio
 * at the ruler, passing its beamModel as the design.
 */
using ixsavo.view.design.controller;

namespace ixsavo.view.design.editor
{
	/// <summary>The design screen's controller evaluates a diagram's check at the ruler (see diagram_limit_checks).</summary>
	static class diagram_limit_checks_controller
	{
		public static double? evaluateSingleSpanShearDiagram(this BeamDesignViewController controller, double shear) => diagram_limit_checks.shearRatio(controller.beamModel, shear);

		/// <summary>
		/// This reuses shearRatio, which divides by the section's area, so it expects a shear
		/// force.
		/// </summary>
		public static double? evaluateSingleSpanShearStress(this BeamDesignViewController controller, double shear) => diagram_limit_checks.shearRatio(controller.beamModel, shear);

		public static double? evaluateSingleSpanBendingStress(this BeamDesignViewController controller, double stress) => diagram_limit_checks.bendingStressRatio(controller.beamModel, stress);

		/// <summary>
		/// A moment of zero or more is checked against the bending strength; a negative one against
		/// the negative strength.
		/// </summary>
		public static double? evaluateSingleSpanMomentDiagram(this BeamDesignViewController controller, double moment) => diagram_limit_checks.momentRatio(controller.beamModel, moment);
	}
}

/*
 * Builds a round-pipe design from an outer diameter and wall thickness in metres. Any dimension
 * still zero takes the user's working circle value, and set copies chosen preference values into
 * named properties.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using jalrofen.app;
using jalrofen.numerics;
using beamer.model.crosssection;

namespace ixsavo.model.design
{
    class CircularBeam : ShapedBeamModel
    {
        public double outerDiameter { get; set; }
        public double wallThickness { get; set; }

        public CircularBeam(string modelId) : base(modelId) { }

        public override double effectiveDimension => outerDiameter;

        /// <summary>
        /// The inner diameter is derived: an outer diameter of 0.1 and a wall of 0.005 give 0.1 − 2
        /// × 0.005 = 0.09.
        /// </summary>
        protected override CrossSectionShapeModel section() => new RoundPipeCrossSectionModel { outerDiameter = m(outerDiameter), innerDiameter = m(outerDiameter - 2 * wallThickness) };

        protected override void setUnset(section_preferences working)
        {
            if (outerDiameter == 0) outerDiameter = working.circle_workingOuterDiameter;
            if (wallThickness == 0) wallThickness = working.circle_workingWallThickness;
        }

        /// <summary>
        /// Each expression must be a plain property access, because assign casts its body to a
        /// member expression and sets that property.
        /// </summary>
        public CircularBeam set(section_preferences preferences,
            Func<section_preferences, double> outerDiameterOf, Expression<Func<CircularBeam, double>> outerDiameter,
            Func<section_preferences, double> wallThicknessOf, Expression<Func<CircularBeam, double>> wallThickness)
        {
            assign(preferences, outerDiameterOf, outerDiameter);
            assign(preferences, wallThicknessOf, wallThickness);
            return this;
        }
    }
}

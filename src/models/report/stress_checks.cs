using System;
using ixsavo.model.design;
using ixsavo.model.solver;

namespace ixsavo.limitchecks
{
    /// <summary>
    /// The strength checks: the extreme fibres' bending stresses (M/S) and the average shear stress (V/Av) against
    /// the material's strengths. Sagging moments are checked against the bending strength, hogging ones against the
    /// negative bending strength (else the bending strength); without a bending strength the yield strength is used.
    /// Values in internal units (Pa, N, N.m, m3, m2).
    /// </summary>
    struct stress_checks
    {
        /// <summary>Largest |stress| at the top and bottom fibres, and largest average |shear stress|.</summary>
        public double topBendingStress, bottomBendingStress, shearStress;

        /// <summary>Stress / strength; null where the material gives no strength to check against.</summary>
        public double? topRatio, bottomRatio, shearRatio;

        public bool anyViolation => topRatio > 1 || bottomRatio > 1 || shearRatio > 1;

        public static stress_checks check(results_summary summary, material_model material, double sectionModulusTop, double sectionModulusBottom, double shearArea)
        {
            double? positive = (material?.bendingStrength ?? material?.yieldStrength)?.value;
            double? negative = material?.negativeBendingStrength?.value ?? positive;
            double? shear = material?.shearStrength?.value;
            double sagging = Math.Max(summary.maxMoment.value, 0), hogging = Math.Max(-summary.minMoment.value, 0);

            var c = new stress_checks
            {
                topBendingStress = Math.Max(sagging, hogging) / sectionModulusTop,
                bottomBendingStress = Math.Max(sagging, hogging) / sectionModulusBottom,
                shearStress = Math.Abs(summary.maxAbsShear.value) / shearArea,
            };
            c.topRatio = ratio(sagging / sectionModulusTop, positive, hogging / sectionModulusTop, negative);
            c.bottomRatio = ratio(sagging / sectionModulusBottom, positive, hogging / sectionModulusBottom, negative);
            if (shear > 0) c.shearRatio = c.shearStress / shear;
            return c;
        }

        static double? ratio(double saggingStress, double? saggingStrength, double hoggingStress, double? hoggingStrength)
        {
            if (!(saggingStrength > 0) || !(hoggingStrength > 0)) return null;
            return Math.Max(saggingStress / saggingStrength.Value, hoggingStress / hoggingStrength.Value);
        }
    }
}

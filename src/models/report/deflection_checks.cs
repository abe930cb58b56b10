using System;
using ixsavo.model.design;
using ixsavo.model.solver;

namespace ixsavo.limitchecks
{
    /// <summary>
    /// The serviceability check: the largest deflection along the beam against the limit L/denominator of the
    /// design's <see cref="limits_model"/>. Values in internal units (m).
    /// </summary>
    struct deflection_checks
    {
        /// <summary>The limit's denominator; null when the design sets none (then nothing is checked).</summary>
        public decimal? denominator;

        /// <summary>The allowed deflection, L / denominator.</summary>
        public double? allowableDeflection;

        /// <summary>The largest deflection (either way) and where it occurs.</summary>
        public extreme_value maxDeflection;

        /// <summary>|largest deflection| / allowed deflection; above 1 fails.</summary>
        public double? ratio;

        public bool anyViolation => ratio > 1;

        public static deflection_checks check(results_summary summary, limits_model limits)
        {
            var c = new deflection_checks { denominator = limits?.deflectionLimitDenominator, maxDeflection = summary.maxAbsDeflection };
            if (c.denominator is decimal d && d > 0)
            {
                c.allowableDeflection = summary.beamLength / (double)d;
                c.ratio = Math.Abs(summary.maxAbsDeflection.value) / c.allowableDeflection.Value;
            }
            return c;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using jalrofen.numerics;
using ixsavo.model.equations;

namespace ixsavo.equations {
    /// <summary>Writes equations as text, e.g. "M(x) = 5 + 2.5 (x - 4) - 0.5 (x - 4)^2" for a range starting at 4.</summary>
    class EquationViewService
    {
        public enum Quantity { Shear, Moment, Slope, Deflection }

        static readonly Dictionary<Quantity, string> names = new Dictionary<Quantity, string> {
            { Quantity.Shear, "V" }, { Quantity.Moment, "M" }, { Quantity.Slope, "θ" }, { Quantity.Deflection, "y" },
        };

        public static NumericVector coefficients(coefficient_equations e, Quantity q) => q switch {
            Quantity.Shear => e.forceCoefficients,
            Quantity.Moment => e.momentCoefficients,
            Quantity.Slope => e.thetaCoefficients,
            _ => e.deltaCoefficients,
        };

        /// <summary>The polynomial as text, in (x - left) or, with <paramref name="absolute"/>, in x;
        /// coefficients with <paramref name="significantDigits"/> digits; those that are zero up to rounding left out.</summary>
        public string format(coefficient_equations e, Quantity q, bool absolute = false, int significantDigits = 6)
        {
            var c = coefficients(e, q);
            double left = e.left.value;
            if (absolute) c = CoefficientEquationsUtils.toAbsolute(c, left);
            string variable = absolute || left == 0 ? "x" : "(x " + (left > 0 ? "- " : "+ ") + Math.Abs(left).ToString("G" + significantDigits, CultureInfo.InvariantCulture) + ")";
            var sb = new StringBuilder(names[q] + "(x) = ");
            bool first = true;
            for (int i = 0; i < c.Count; ++i) {
                var v = c[i];
                if (v.IsZero || v.value == 0) continue;
                double a = Math.Abs(v.value);
                string num = a.ToString("G" + significantDigits, CultureInfo.InvariantCulture);
                if (first) sb.Append(v.value < 0 ? "-" : "");
                else sb.Append(v.value < 0 ? " - " : " + ");
                first = false;
                if (i == 0) { sb.Append(num); continue; }
                if (a != 1) sb.Append(num + " ");
                sb.Append(variable);
                if (i > 1) sb.Append("^" + i);
            }
            if (first) sb.Append("0");
            return sb.ToString();
        }

        /// <summary>All four quantities of a range, one line each.</summary>
        public string[] formatAll(coefficient_equations e, bool absolute = false, int significantDigits = 6)
            => Enum.GetValues(typeof(Quantity)).Cast<Quantity>().Select(q => format(e, q, absolute, significantDigits)).ToArray();
    }
}

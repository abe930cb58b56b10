using jalrofen.plot.abstractions;
using jalrofen.plot;
using jalrofen.plot.impl;
using jalrofen.plot.interfaces;
using jalrofen.geo.impl;
using jalrofen.numerics.function;
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.numerics;
using ixsavo.model.equations;

namespace ixsavo.equations {

    /// <summary>Polynomial helpers for <see cref="coefficient_equations"/> (coefficients c[i] of ξ^i).</summary>
    static partial class CoefficientEquationsUtils {
        public static NumericVector zeroes {
            get { return new NumericVector(coefficient_equations.NUMBER_OF_COEFFICIENTS); }
        }

        /// <summary>
        /// Horner's rule, with c[0] as the constant term. For c = {1, 2, 3} and t = 2: (3·2 + 2)·2
        /// + 1 = 17. An empty c gives 0.
        /// </summary>
        public static double evaluate(double[] c, double t) {
            double r = 0;
            for (int i = c.Length - 1; i >= 0; --i) r = r * t + c[i];
            return r;
        }

        /// <summary>
        /// An empty or constant c gives {0}, never an empty array. For example, {1, 2, 3} gives {2,
        /// 6}.
        /// </summary>
        public static double[] derivative(double[] c) {
            if (c.Length <= 1) return new double[] { 0 };
            var d = new double[c.Length - 1];
            for (int i = 1; i < c.Length; ++i) d[i - 1] = i * c[i];
            return d;
        }

        /// <summary>Coefficients in ξ of p(t) with t = ξ + shift, given p's coefficients in t.</summary>
        public static NumericVector shift(double[] c, double shift) {
            // The result always has NUMBER_OF_COEFFICIENTS entries, so c must not be longer than
            // that.
            var r = new NumericValue[coefficient_equations.NUMBER_OF_COEFFICIENTS];
            for (int i = 0; i < r.Length; ++i) r[i] = NumericValue.Zero;
            // (ξ + s)^n = Σ_k C(n,k) s^(n-k) ξ^k
            for (int n = 0; n < c.Length; ++n) {
                // Zero coefficients add nothing, so their binomial expansion is skipped.
                if (c[n] == 0) continue;
                double binom = 1;
                for (int k = 0; k <= n; ++k) {
                    // C(n,k) = C(n,k-1)·(n-k+1)/k, which gives 1, 3, 3, 1 for n = 3. Math.Pow(0,
                    // 0) is 1, so a zero shift returns c unchanged. For example, c = {0, 0, 1}
                    // with s = 2 gives {4, 4, 1}.
                    if (k > 0) binom = binom * (n - k + 1) / k;
                    double term = c[n] * binom * Math.Pow(shift, n - k);
                    if (term != 0) r[k] = r[k] + term;
                }
            }
            return new NumericVector(r);
        }

        /// <summary>
        /// The roots of the polynomial c (coefficients in t) in [a, b], found by isolating them between the roots of
        /// its derivative (the polynomial is monotone between those) and bisecting; roots of even multiplicity
        /// (no change of sign) are found only where the derivative vanishes too.
        /// </summary>
        public static List<double> roots(double[] c, double a, double b) {
            int deg = c.Length - 1;
            while (deg > 0 && c[deg] == 0) --deg;
            var result = new List<double>();
            if (b < a) return result;
            // Bounds the size of the largest term on the interval. It is used to decide when a
            // value counts as zero, relative to the polynomial's size. An empty c makes it 0.
            double scale = c.Take(deg + 1).Select((v, i) => Math.Abs(v) * Math.Pow(Math.Max(Math.Abs(a), Math.Abs(b)) + (b - a), i)).DefaultIfEmpty(0).Max();
            double tiny = scale * 1e-13;
            // Constant and all-zero polynomials report no roots.
            if (deg <= 0) return result;
            if (deg == 1) {
                double r = -c[0] / c[1];
                if (r >= a && r <= b) result.Add(r);
                return result;
            }
            // The derivative's roots strictly inside (a, b) split the interval into pieces where c
            // is monotone, so each piece holds at most one sign change.
            var cuts = new List<double> { a };
            cuts.AddRange(roots(derivative(c.Take(deg + 1).ToArray()), a, b).Where(r => r > a && r < b));
            cuts.Add(b);
            for (int i = 0; i + 1 < cuts.Count; ++i) {
                double lo = cuts[i], hi = cuts[i + 1];
                double flo = evaluate(c, lo), fhi = evaluate(c, hi);
                // A cut where the value is near zero counts as a root, and its piece needs no
                // bisection.
                if (Math.Abs(flo) <= tiny) { addDistinct(result, lo); continue; }
                // An inner cut is also the low end of the next piece, which adds it. Only the last
                // cut is added here.
                if (Math.Abs(fhi) <= tiny) { if (i + 2 == cuts.Count) addDistinct(result, hi); continue; }
                if (Math.Sign(flo) == Math.Sign(fhi)) continue;
                // Stops after 200 halvings, or when the width falls to about 1e-15 relative to the
                // ends.
                for (int it = 0; it < 200 && hi - lo > 1e-15 * Math.Max(1, Math.Abs(lo) + Math.Abs(hi)); ++it) {
                    double mid = 0.5 * (lo + hi);
                    double fm = evaluate(c, mid);
                    if (fm == 0) { lo = hi = mid; break; }
                    if (Math.Sign(fm) == Math.Sign(flo)) { lo = mid; flo = fm; } else { hi = mid; }
                }
                addDistinct(result, 0.5 * (lo + hi));
            }
            return result;
        }

        static void addDistinct(List<double> list, double v) {
            // Roots within 1e-12 (relative, with a floor of 1) of one already found count as the
            // same root.
            if (!list.Any(x => Math.Abs(x - v) <= 1e-12 * Math.Max(1, Math.Abs(v)))) list.Add(v);
        }
    }
}

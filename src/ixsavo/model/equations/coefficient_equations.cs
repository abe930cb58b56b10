using System;
using jalrofen.numerics;

namespace ixsavo.model.equations {
    /// <summary>
    /// Shear V, moment M, slope θ and deflection y on the range [left, right], each a polynomial of degree up to
    /// 5 in the local coordinate ξ = x - left: f(x) = Σ c[i] ξ^i, i = 0..5 (the coefficient vectors hold
    /// <see cref="NUMBER_OF_COEFFICIENTS"/> entries). Conventions: V = sum of the upward forces left of x,
    /// M sagging positive (dM/dx = V), θ = dy/dx counterclockwise, y up, EI y'' = M.
    /// </summary>
    internal struct coefficient_equations {
        private jalrofen.numerics.NumericValue _left;
        private jalrofen.numerics.NumericValue _right;
        private jalrofen.numerics.NumericVector _forceCoefficients;
        private jalrofen.numerics.NumericVector _momentCoefficients;
        private jalrofen.numerics.NumericVector _thetaCoefficients;
        private jalrofen.numerics.NumericVector _deltaCoefficients;

        public jalrofen.numerics.NumericValue left { get => _left; set { _left = value; } }
        public jalrofen.numerics.NumericValue right { get => _right; set { _right = value; } }
        /// <summary>Shear V.</summary>
        public jalrofen.numerics.NumericVector forceCoefficients { get => _forceCoefficients; set { _forceCoefficients = value; } }
        /// <summary>Bending moment M.</summary>
        public jalrofen.numerics.NumericVector momentCoefficients { get => _momentCoefficients; set { _momentCoefficients = value; } }
        /// <summary>Slope θ.</summary>
        public jalrofen.numerics.NumericVector thetaCoefficients { get => _thetaCoefficients; set { _thetaCoefficients = value; } }
        /// <summary>Deflection y.</summary>
        public jalrofen.numerics.NumericVector deltaCoefficients { get => _deltaCoefficients; set { _deltaCoefficients = value; } }

        /// <summary>What the equations stand for (a load's id, "R" for the span's left end force...), for display.</summary>
        public string label { get; set; }

        /// <summary>
        /// Coefficients c[0] to c[5], for degree up to 5.
        /// </summary>
        public const int NUMBER_OF_COEFFICIENTS = 6;

        /// <summary>
        /// All four vectors start at zero. label may be null.
        /// </summary>
        public static coefficient_equations zero(double left, double right, string label = null) => new coefficient_equations {
            left = left, right = right, label = label,
            forceCoefficients = new NumericVector(NUMBER_OF_COEFFICIENTS),
            momentCoefficients = new NumericVector(NUMBER_OF_COEFFICIENTS),
            thetaCoefficients = new NumericVector(NUMBER_OF_COEFFICIENTS),
            deltaCoefficients = new NumericVector(NUMBER_OF_COEFFICIENTS),
        };

        /// <summary>
        /// Horner's rule over however many entries c has. For example, c = {1, 2, 3} at ξ = 2 runs
        /// 3, then 8, then 17. A null vector counts as zero.
        /// </summary>
        static NumericValue eval(NumericVector c, double xi) {
            if (c == null) return NumericValue.Zero;
            NumericValue r = NumericValue.Zero;
            for (int i = c.Count - 1; i >= 0; --i) r = r * xi + c[i];
            return r;
        }

        /// <summary>
        /// x is global and ξ = x - left. An x outside [left, right] is not checked; the polynomial
        /// is simply evaluated there.
        /// </summary>
        public NumericValue shearAt(double x) => eval(_forceCoefficients, x - _left.value);
        public NumericValue momentAt(double x) => eval(_momentCoefficients, x - _left.value);
        public NumericValue slopeAt(double x) => eval(_thetaCoefficients, x - _left.value);
        public NumericValue deflectionAt(double x) => eval(_deltaCoefficients, x - _left.value);

        public bool isZero {
            get {
                // Null vectors count as zero. Any entry that is not exactly 0, even rounding
                // residue, makes this false.
                foreach (var c in new[] { _forceCoefficients, _momentCoefficients, _thetaCoefficients, _deltaCoefficients })
                    if (c != null) foreach (var v in c) if (v.value != 0) return false;
                return true;
            }
        }

        /// <summary>
        /// When one side is null, the other vector itself is returned, not a copy, so the sum
        /// shares it with that operand.
        /// </summary>
        static NumericVector add(NumericVector a, NumericVector b) => a == null ? b : b == null ? a : a + b;

        /// <summary>Sum of two equation sets on the same range.</summary>
        public static coefficient_equations operator +(coefficient_equations a, coefficient_equations b) {
            // Only left is compared, and any difference, even from rounding, throws. right and
            // label are taken from a.
            if (Math.Abs(a._left.value - b._left.value) > 0) throw new ArgumentException("equations on different ranges");
            return new coefficient_equations {
                left = a._left, right = a._right, label = a.label,
                forceCoefficients = add(a._forceCoefficients, b._forceCoefficients),
                momentCoefficients = add(a._momentCoefficients, b._momentCoefficients),
                thetaCoefficients = add(a._thetaCoefficients, b._thetaCoefficients),
                deltaCoefficients = add(a._deltaCoefficients, b._deltaCoefficients),
            };
        }

        public override string ToString() => $"[{_left}, {_right}] V:{_forceCoefficients} M:{_momentCoefficients} θ:{_thetaCoefficients} y:{_deltaCoefficients}";
    }
}

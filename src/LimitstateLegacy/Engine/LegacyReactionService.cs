using ixsavo.model.solver;
using ixsavo.model.cases.loading;
using jalrofen.numerics;
using ixsavo.model.equations;
using jalrofen.mvc;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;

namespace ixsavo.solver
{
    /// <summary>
    /// What one primitive (a load, a span's end force or moment, a span's starting slope and deflection) adds to
    /// V, M, θ and y along a span whose own left end is the origin of the integration: each primitive contributes,
    /// right of where it acts, polynomials in (x - origin). Conventions: see <see cref="coefficient_equations"/>;
    /// θ and y of a load are its double and quadruple integrals from where it starts (zero before), so that the
    /// span's starting slope and deflection enter only through its <see cref="ShapeFunction"/>.
    /// </summary>
    class LegacyReactionService
    {
        /// <summary>One polynomial piece of a primitive's contribution, valid on [from, to]; coefficients in
        /// powers of (x - origin), index = power.</summary>
        public struct primitive_piece
        {
            /// <summary>
            /// to may be +infinity. from, to and origin are absolute positions, while the
            /// coefficients use x - origin.
            /// </summary>
            public double from;
            public double to;
            public double origin;
            public double[] V;
            public double[] M;
            public double[] T;
            public double[] Y;
        }

        public LegacyReactionService()
        {
        }

        /// <summary>The pieces of a primitive's contribution, left to right. Nothing is contributed left of the first.</summary>
        public primitive_piece[] pieces(ReactionPrimitive r, double EI)
        {
            // Starting values give a constant slope t1 and a deflection y1 + t1·t, but no shear or
            // moment, so they never add force to the span.
            if (r is ShapeFunction sf) {
                double y1 = sf.startDeflection.Cleaned, t1 = sf.startRotation.Cleaned;
                return new[] { new primitive_piece {
                    from = r.Position, to = double.PositiveInfinity, origin = r.Position,
                    V = new double[] { 0 }, M = new double[] { 0 }, T = new double[] { t1 }, Y = new double[] { y1, t1 } } };
            }
            switch (r.loadType) {
                // V = F, M = F·t, θ = F·t²/(2EI), y = F·t³/(6EI). Example: F = 6, EI = 1, t = 2
                // gives V = 6, M = 12, θ = 12, y = 8.
                case LoadTypes.FORCE: {
                    double F = r.Value.Cleaned;
                    return new[] { new primitive_piece {
                        from = r.Position, to = double.PositiveInfinity, origin = r.Position,
                        V = new[] { F }, M = new[] { 0, F }, T = new[] { 0, 0, F / (2 * EI) }, Y = new[] { 0, 0, 0, F / (6 * EI) } } };
                }
                // Right of the moment, M is lower by C. θ and y follow by integrating -C/EI.
                case LoadTypes.MOMENT: {
                    double C = r.Value.Cleaned;
                    return new[] { new primitive_piece {
                        from = r.Position, to = double.PositiveInfinity, origin = r.Position,
                        V = new double[] { 0 }, M = new[] { -C }, T = new[] { 0, -C / EI }, Y = new[] { 0, 0, -C / (2 * EI) } } };
                }
                // k is the change of intensity per unit length, from qa at a to the value at b.
                case LoadTypes.DISTRIBUTED: {
                    double a = r.Position, b = r.PositionB, Lw = b - a;
                    // The negated test also rejects a NaN length. A load of no or reversed length
                    // contributes nothing.
                    if (!(Lw > 0)) return new primitive_piece[0];
                    double qa = r.Value.Cleaned, k = (r.ValueB.Cleaned - qa) / Lw;
                    var on = new primitive_piece {
                        from = a, to = b, origin = a,
                        V = new[] { 0, qa, k / 2 },
                        M = new[] { 0, 0, qa / 2, k / 6 },
                        T = new[] { 0, 0, 0, qa / (6 * EI), k / (24 * EI) },
                        Y = new[] { 0, 0, 0, 0, qa / (24 * EI), k / (120 * EI) },
                    };
                    // beyond b: continue from the values at b, with no more load
                    double Vb = eval(on.V, Lw), Mb = eval(on.M, Lw), Tb = eval(on.T, Lw), Yb = eval(on.Y, Lw);
                    // The piece is the constant-shear continuation from b. V, M, θ and y are all
                    // continuous at b, and only V stays constant beyond it.
                    var after = new primitive_piece {
                        from = b, to = double.PositiveInfinity, origin = b,
                        V = new[] { Vb },
                        M = new[] { Mb, Vb },
                        T = new[] { Tb, Mb / EI, Vb / (2 * EI) },
                        Y = new[] { Yb, Tb, Mb / (2 * EI), Vb / (6 * EI) },
                    };
                    return new[] { on, after };
                }
                // Only force, moment, distributed and ShapeFunction primitives are expanded; any
                // other load type throws.
                default:
                    throw new ArgumentException("unknown load type: " + r.loadType);
            }
        }

        static double eval(double[] c, double t) => ixsavo.equations.CoefficientEquationsUtils.evaluate(c, t);

        /// <summary>
        /// The contribution of r at x. A point primitive standing exactly at x counts when
        /// <paramref name="includeAtX"/> (the value just right of x), not otherwise (just left of x).
        /// </summary>
        public SinglePlotValue valueAt(ReactionPrimitive r, double x, double EI, bool includeAtX)
        {
            var result = new SinglePlotValue { x = x };
            foreach (var p in pieces(r, EI)) {
                // A piece contains its right end. At x = b the first piece answers, and its values
                // equal the next piece's values at t = 0.
                bool inside = (x > p.from || (x == p.from && includeAtX)) && x <= p.to;
                if (!inside) continue;
                double t = x - p.origin;
                result.shear = eval(p.V, t);
                result.moment = eval(p.M, t);
                result.slope = eval(p.T, t);
                result.deflection = eval(p.Y, t);
                return result;
            }
            // right of the last piece cannot happen (it runs to infinity); left of the first: nothing
            return result;
        }

        /// <summary>Sum of <see cref="valueAt"/> over the primitives.</summary>
        public SinglePlotValue valueAt(IEnumerable<ReactionPrimitive> rs, double x, double EI, bool includeAtX)
        {
            var sum = new SinglePlotValue { x = x };
            // A null list gives all zeros, the same as an empty one.
            if (rs == null) return sum;
            foreach (var r in rs) sum += valueAt(r, x, EI, includeAtX);
            return sum;
        }
    }
}

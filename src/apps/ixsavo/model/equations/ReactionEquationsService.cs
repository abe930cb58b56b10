using System;
using jalrofen.numerics;
using ixsavo.model.equations;
using ixsavo.model.solver;
using ixsavo.solver;

namespace ixsavo.equations {

    /// <summary>The equations one primitive contributes to one range of a span.</summary>
    class ReactionEquationsService {
        static jalrofen.numerics.NumericValue _ {
            get { return NumericValue.One; }
        }

        readonly LegacyReactionService reactionService = new LegacyReactionService();

        /// <summary>
        /// The contribution of r to the range [left, right] (which no primitive of the span cuts), in ξ = x - left;
        /// all zero where r acts only right of the range. <paramref name="tolerance"/>: positions this close are
        /// the same.
        /// </summary>
        public coefficient_equations equationsFor(ReactionPrimitive r, double left, double right, double EI, double tolerance = 0) {
            // Stays all zero when no piece of r covers the whole range.
            var result = coefficient_equations.zero(left, right, r.loadId ?? r.loadType);
            foreach (var p in reactionService.pieces(r, EI)) {
                // The first piece that covers the range, within tolerance, is used.
                if (p.from <= left + tolerance && right <= p.to + tolerance) {
                    // A piece's polynomials are in t = x - origin, and the range's are in ξ = x -
                    // left, so t = ξ + s. For example, origin 2 and left 5 give s = 3.
                    double s = left - p.origin;
                    result.forceCoefficients = CoefficientEquationsUtils.shift(p.V, s);
                    result.momentCoefficients = CoefficientEquationsUtils.shift(p.M, s);
                    result.thetaCoefficients = CoefficientEquationsUtils.shift(p.T, s);
                    result.deltaCoefficients = CoefficientEquationsUtils.shift(p.Y, s);
                    return result;
                }
            }
            return result;
        }
    }
}

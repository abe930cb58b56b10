using ixsavo.solver;
using jalrofen.numerics;
using ixsavo.model.equations;
using ixsavo.model.solver;
using ixsavo.model.cases.loading;
using System.Runtime.CompilerServices;

namespace ixsavo.solver
{
    /// <summary>
    /// A span's end forces [F1, M1, F2, M2] (forces up, moments counterclockwise, applied by the nodes to the span)
    /// for given end displacements; with the ends held (d = 0) these are its fixed-end forces.
    /// </summary>
    class FixedEndSolver
    {
        private readonly LegacyReactionService reactionService;

        public FixedEndSolver() {
            reactionService = new LegacyReactionService();
        }

        public struct constant_components_solution
        {
            /// <summary>The loads' own contribution (starting from nothing) just right of the left end.</summary>
            public SinglePlotValue constantComponentsAtX1;
            /// <summary>The loads' own contribution at the right end, all loads included.</summary>
            public SinglePlotValue constantComponentsAtX2;
        }

        /// <summary>
        /// includeAtX is true at both ends. A point load standing exactly at the left end is
        /// counted at X1, and every load, including those at the right end, is counted at X2.
        /// </summary>
        public constant_components_solution constantComponents(sub_problem_input input)
        {
            return new constant_components_solution {
                constantComponentsAtX1 = reactionService.valueAt(input.reactions, input.left, input.EI, includeAtX: true),
                constantComponentsAtX2 = reactionService.valueAt(input.reactions, input.right, input.EI, includeAtX: true),
            };
        }

        /// <summary>Fixed-end forces of the span's loads.</summary>
        public NumericVector solve(sub_problem_input input) => endForces(input, new NumericVector(4));

        /// <summary>
        /// End forces for end displacements d = [y1, θ1, y2, θ2]: the left end force and moment are those that,
        /// integrated along the span with the loads from y1 and θ1, reach y2 and θ2; the right ones follow from
        /// equilibrium.
        /// </summary>
        public NumericVector endForces(sub_problem_input input, NumericVector d)
        {
            // Worked example with no loads (p = 0), EI = 1, L = 1, d = [0, 0, 1, 0]: A = 0 and B =
            // 1, so F1 = -12, M1 = -6, F2 = 12, M2 = -6. This matches the third column of
            // stiffness(1, 1).
            double L = input.L, EI = input.EI;
            var p = constantComponents(input).constantComponentsAtX2;
            double y1 = d[0].value, t1 = d[1].value, y2 = d[2].value, t2 = d[3].value;
            // A and B are the slope and deflection still missing at the right end once the loads
            // and the starting y1 and θ1 are accounted for. The left end force and moment must
            // make them up.
            double A = EI * (t2 - t1 - p.slope);
            double B = EI * (y2 - y1 - t1 * L - p.deflection);
            double F1 = 6 * A / (L * L) - 12 * B / (L * L * L);
            double M1 = 2 * A / L - 6 * B / (L * L);
            double F2 = -(F1 + p.shear);
            double M2 = F1 * L - M1 + p.moment;
            // Each reference is the sum of the magnitudes of the terms that form the value: F2
            // from F1 and the shear, M2 from F1·L, M1 and the moment.
            double refF = System.Math.Abs(F1) + System.Math.Abs(p.shear);
            double refM = System.Math.Abs(F1 * L) + System.Math.Abs(M1) + System.Math.Abs(p.moment);
            return new NumericVector(new NumericValue[] {
                NumericValue.WithReference(F1, refF), NumericValue.WithReference(M1, refM),
                NumericValue.WithReference(F2, refF), NumericValue.WithReference(M2, refM) });
        }

        /// <summary>The 4x4 stiffness of a span of length L and bending stiffness EI.</summary>
        public static NumericMatrix stiffness(double L, double EI)
        {
            // L must be positive and finite, since L = 0 divides by zero here. The solver checks
            // this before calling. Example: L = 2, EI = 8 gives c = 1, then k[0,0] = 12, k[0,1] =
            // 12, k[1,1] = 32.
            double c = EI / (L * L * L);
            return new NumericMatrix(new double[,] {
                { 12 * c, 6 * L * c, -12 * c, 6 * L * c },
                { 6 * L * c, 4 * L * L * c, -6 * L * c, 2 * L * L * c },
                { -12 * c, -6 * L * c, 12 * c, -6 * L * c },
                { 6 * L * c, 2 * L * L * c, -6 * L * c, 4 * L * L * c },
            });
        }
    }
}

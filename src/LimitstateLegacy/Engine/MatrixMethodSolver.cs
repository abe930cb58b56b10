/*
 * Runs the stiffness solve for spans already split by the partitioner. It first builds each span's
 * stiffness and fixed-end forces. MatrixLoader then numbers the degrees of freedom and gives every
 * span the global addresses of its four ends. The global system [K | F] is then assembled, reduced
 * to the free unknowns and solved. The loader's prescribed and spring arrays are shared state:
 * load must run before assembly, and the same arrays serve the back substitution. Afterwards each
 * span holds d, Q, springs, end-force primitives and a ShapeFunction. MatrixMethodServices sums
 * the support reactions from Q.
 */
using jalrofen.logger;
using jalrofen.numerics;
using MathNet.Numerics.LinearAlgebra;
using ixsavo.model.app;
using ixsavo.model.app.problem;
using ixsavo.model.solver;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.solver
{
    /// <summary>
    /// The direct stiffness method for the spans: assembles the global stiffness (with the springs) and the load
    /// vector (minus the fixed-end forces, plus the springs' bases), moves the prescribed displacements
    /// (settlements, clamped rotations) to the right-hand side, solves, and gives every span its end displacements
    /// d, end forces Q = k d + fixed-end forces, and the primitives its equations start from.
    /// </summary>
    class MatrixMethodSolver
    {
        private readonly FixedEndSolver fixedEndSolver;
        /// <summary>
        /// One loader serves every call; load clears its map each time, so an earlier solve's
        /// numbering is replaced, not extended.
        /// </summary>
        private readonly MatrixLoader loader;

        public MatrixMethodSolver()
        {
            fixedEndSolver = new FixedEndSolver();
            loader = new MatrixLoader();
        }

        /// <summary>
        /// On a failure, only the flag is set and displacements and addresses stay at their
        /// defaults.
        /// </summary>
        public struct matrix_solution
        {
            public bool globalMatrixFailure;
            public bool localMatrixFailure;
            /// <summary>All degrees of freedom, numbered as in <see cref="addresses"/>.</summary>
            public NumericVector displacements;
            public IReadOnlyDictionary<string, int> addresses;
        }

        /// <summary>
        /// The nodes carry no loads of their own, so at a free node the span end forces Q = k d +
        /// fixed-end forces sum to zero. The fixed-end part therefore moves to the right-hand side
        /// with a minus sign.
        /// </summary>
        private void addNegativeFixedEndSolutionToGlobalMatrix(int[] addresses, NumericVector fe, NumericRowMatrix globalMatrix)
        {
            // The matrix is n by n+1; its last column holds the right-hand side.
            int rhs = globalMatrix.Width - 1;
            for (int i = 0; i < addresses.Length; ++i)
                globalMatrix[addresses[i], rhs] = globalMatrix[addresses[i], rhs] - fe[i];
        }
        
        /// <summary>
        /// Scatter-adds the 4x4 span stiffness, so spans sharing a node add up there. Example: span
        /// 0 at addresses [0,1,2,3] and span 1 at [2,3,4,5] both add to global (2,2), giving
        /// 12EI/L0³ + 12EI/L1³.
        /// </summary>
        private void addStiffnessToGlobalMatrix(int[] addresses, NumericMatrix src, NumericRowMatrix dst) {
            for (int i = 0; i < addresses.Length; ++i)
                for (int j = 0; j < addresses.Length; ++j)
                    dst[addresses[i], addresses[j]] = dst[addresses[i], addresses[j]] + src[i, j];
        }

        public matrix_solution solve(SubProblem[] subProblems, ConstraintPrimitive[] nodes)
        {
            var result = new matrix_solution();
            foreach (var sp in subProblems) {
                double L = sp.L, EI = sp.input.EI;
                // Every span is checked before anything global is built, since c = EI/L³ cannot be
                // formed for a zero or non-finite length. The first bad span stops the solve, and
                // earlier spans keep the stiffness already set.
                if (!(L > 0) || !double.IsFinite(L) || !(EI > 0) || !double.IsFinite(EI)) {
                    result.localMatrixFailure = true;
                    return result;
                }
                sp.stiffness = FixedEndSolver.stiffness(L, EI);
                sp.fixedEndSolution = fixedEndSolver.solve(sp.input);
                // Each component is tested, so a NaN or infinity stops here instead of reaching
                // the global system.
                foreach (var v in sp.fixedEndSolution)
                    if (!v.IsFinite) { result.localMatrixFailure = true; return result; }
            }

            // Must come before assembly, because it sets each sp.globalMatrixAddresses and the
            // prescribed and spring arrays read below.
            loader.load(subProblems, nodes);
            // This is the loader's live map, so a later solve renumbers what an earlier result's
            // addresses show.
            result.addresses = loader.addresses;
            int n = loader.dofCount;

            // global [K | F]
            var global = new NumericRowMatrix(n, n + 1);
            foreach (var sp in subProblems) {
                addStiffnessToGlobalMatrix(sp.globalMatrixAddresses, sp.stiffness, global);
                addNegativeFixedEndSolutionToGlobalMatrix(sp.globalMatrixAddresses, sp.fixedEndSolution, global);
            }
            // A spring's force k(base - y) puts k on the diagonal and k·base on the right-hand
            // side. Example: k = 1000 and base = -0.01 add 1000 to K[i,i] and -10 to F[i].
            for (int i = 0; i < n; ++i) {
                double k = loader.springConstant[i];
                if (k > 0) {
                    global[i, i] = global[i, i] + k;
                    global[i, n] = global[i, n] + (NumericValue)k * loader.springBase[i];
                }
            }

            // reduce to the free degrees of freedom
            var free = Enumerable.Range(0, n).Where(i => !loader.prescribed[i]).ToArray();
            // Each free row keeps only the free columns, and known prescribed values move to the
            // right as -K[i,j]·value. Zero values are skipped because they subtract nothing.
            // Example: K[i,j] = 5 with a settlement of -0.002 adds 0.01 to the rhs.
            var reduced = new NumericRowMatrix(free.Length, free.Length + 1);
            for (int a = 0; a < free.Length; ++a) {
                int i = free[a];
                NumericValue rhs = global[i, n];
                for (int j = 0; j < n; ++j)
                    if (loader.prescribed[j] && loader.prescribedValues[j] != 0)
                        rhs -= global[i, j] * loader.prescribedValues[j];
                for (int b = 0; b < free.Length; ++b) reduced[a, b] = global[i, free[b]];
                reduced[a, free.Length] = rhs;
            }
            // Fails when the reduced stiffness cannot be solved, as for a beam that can still move
            // as a mechanism.
            if (!reduced.TrySolve(out var dFree)) {
                result.globalMatrixFailure = true;
                return result;
            }

            // Rebuilds the full vector in the loader's numbering: prescribed entries take their
            // given values, free entries take the solution.
            var d = new NumericVector(n);
            for (int i = 0; i < n; ++i) if (loader.prescribed[i]) d[i] = loader.prescribedValues[i];
            for (int a = 0; a < free.Length; ++a) d[free[a]] = dFree[a];
            result.displacements = d;

            foreach (var sp in subProblems) {
                var addr = sp.globalMatrixAddresses;
                sp.d = new NumericVector(addr.Select(i => d[i]));
                // Keeps only the span's prescribed end values, with zeros at free ends, so
                // settlementContribution is the part of k·d caused by settlements and clamps
                // alone.
                var dPrescribed = new NumericVector(addr.Select(i => loader.prescribed[i] ? (NumericValue)loader.prescribedValues[i] : NumericValue.Zero));
                sp.settlementContribution = sp.stiffness * dPrescribed;
                // The end forces are ordered [F1, M1, F2, M2] and are applied by the nodes to the
                // span, as in FixedEndSolver.
                sp.Q = sp.stiffness * sp.d + sp.fixedEndSolution;
                sp.q1 = new NumericVector(new[] { sp.Q[0], sp.Q[1] });
                sp.q2 = new NumericVector(new[] { sp.Q[2], sp.Q[3] });

                // springs: carried by the span that starts at the node (the last span also carries its right node's)
                sp.springConstants = new NumericVector(4);
                // Index 0 takes the spring at the span's left node and index 2 is filled only on
                // the last span. Each node's spring therefore lands in a single span.
                sp.springConstants[0] = loader.springConstant[addr[0]];
                if (sp.input.isLast) sp.springConstants[2] = loader.springConstant[addr[2]];
                sp.springs = NumericMatrix.Diagonal(sp.springConstants);

                double left = sp.left, right = sp.right;
                // Cleared first so that solving the same spans again does not duplicate the end
                // primitives.
                sp.fixedEndReactions.Clear();
                sp.fixedEndReactions.Add(new ReactionPrimitive { loadId = "F1", loadType = LoadTypes.FORCE, Position = left, PositionB = left, Value = sp.Q[0], ValueB = sp.Q[0], subProblemIndex = sp.index });
                sp.fixedEndReactions.Add(new ReactionPrimitive { loadId = "M1", loadType = LoadTypes.MOMENT, Position = left, PositionB = left, Value = sp.Q[1], ValueB = sp.Q[1], subProblemIndex = sp.index });
                // onLeftSegment marks the right-end primitives as belonging to the span left of
                // that node, which is how the partitioner assigns loads standing on a node.
                sp.fixedEndReactions.Add(new ReactionPrimitive { loadId = "F2", loadType = LoadTypes.FORCE, Position = right, PositionB = right, Value = sp.Q[2], ValueB = sp.Q[2], subProblemIndex = sp.index, onLeftSegment = true });
                sp.fixedEndReactions.Add(new ReactionPrimitive { loadId = "M2", loadType = LoadTypes.MOMENT, Position = right, PositionB = right, Value = sp.Q[3], ValueB = sp.Q[3], subProblemIndex = sp.index, onLeftSegment = true });
                // Carries the span's own end displacements; LegacyReactionService takes its
                // starting deflection and rotation from it.
                sp.shapeFunction = new ShapeFunction {
                    loadId = "shape", subProblemIndex = sp.index, Position = left, PositionB = right,
                    nodalDisplacements = sp.d, L = sp.L, EI = sp.input.EI,
                };
            }
            return result;
        }
    }
}

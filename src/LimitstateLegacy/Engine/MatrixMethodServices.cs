using jalrofen.numerics;
using MathNet.Numerics.LinearAlgebra;
using ixsavo.model.solver;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using ixsavo.model.calculation;
using ixsavo.plots;

namespace ixsavo.solver
{
    /// <summary>
    /// The entry of the beam calculation. <see cref="solve(double, double, double, IEnumerable{ConstraintPrimitive}, IEnumerable{ReactionPrimitive})"/>
    /// runs all of it in one call: partition into spans, matrix method, reactions, equilibrium check, equations,
    /// plots and extreme values. <see cref="solveReactions"/> stops after the reactions.
    /// Sign conventions: x from the left end; forces, distributed loads and reactions up, moments counterclockwise;
    /// settlements down; results: V = sum of the upward forces left of x, M sagging positive, θ counterclockwise,
    /// y up (EI y'' = M).
    /// </summary>
    class MatrixMethodServices
    {
        /// <summary>
        /// Relative tolerance: a residual counts as zero when it is at most this fraction of the
        /// summed magnitudes.
        /// </summary>
        private const double EQUILIBRIUM_RATIO_THRESHOLD = 1e-6;

        private readonly MatrixMethodSolver solver;
        private readonly ProblemPartitionerService partitioner;
        private readonly EquationBeamPlotServices plotServices;

        /// <summary>What the partitioner changed in the last input, in words.</summary>
        public string[] lastNotes { get; private set; } = new string[0];

        public MatrixMethodServices()
        {
            solver = new MatrixMethodSolver();
            partitioner = new ProblemPartitionerService();
            plotServices = new EquationBeamPlotServices();
        }

        /// <summary>The whole calculation: reactions, and where a solution was found, equations, plots and summary.</summary>
        public full_results solve(solver_input input, int plotPoints = PlotSegmentsService.DEFAULT_POINTS)
        {
            // Analysis is null unless a solution was found. The notes are those of this call's
            // partition.
            var reactions = solveReactions(input);
            return new full_results {
                input = input,
                reactions = reactions,
                outputFlags = solver_output_flags.from(input, reactions),
                analysis = reactions.solutionFound ? plotServices.analyze(reactions, plotPoints) : (beam_analysis_output?)null,
                notes = lastNotes,
            };
        }

        /// <summary>Spans, reactions, and the checks: unstable (a mechanism, or a span that cannot be set up)
        /// or failing equilibrium means no solution.</summary>
        public reactions_solution solveReactions(solver_input input)
        {
            // These defaults let every early return still carry one zero result per non-null
            // constraint.
            var solution = new reactions_solution {
                subProblems = new SubProblem[0],
                supportReactions = new ReactionPrimitive[0],
                constraintResults = zeroResults(input),
            };
            // Cleared first, so a call that returns before partitioning shows no notes from an
            // earlier input.
            lastNotes = new string[0];
            // The negated tests also catch NaN. Bad length or stiffness is reported as a local
            // failure.
            if (!(input.beamLength > 0) || !double.IsFinite(input.beamLength) || !(input.EI > 0) || !double.IsFinite(input.EI)) {
                solution.localMatrixFailure = true;
                return solution;
            }
            // With no supports the beam is a mechanism, so it is reported before any partitioning.
            if (!input.hasAnySupports) {
                solution.globalMatrixFailure = true;
                return solution;
            }

            var subProblems = partitioner.partition(input, out var nodes);
            // Copied because the partitioner clears its list on the next partition.
            lastNotes = partitioner.notes.ToArray();
            solution.subProblems = subProblems;
            var m = solver.solve(subProblems, nodes);
            solution.globalMatrixFailure = m.globalMatrixFailure;
            solution.localMatrixFailure = m.localMatrixFailure;
            // When unstable, the spans are returned but the reactions stay empty and the
            // constraint results zero.
            if (solution.isUnstable) return solution;

            solution.supportReactions = supportReactions(subProblems, nodes);
            solution.constraintResults = constraintResults(input, nodes, solution.supportReactions);
            performSanityCheck(input, ref solution);
            return solution;
        }

        static constraint_results[] zeroResults(solver_input input)
            => input.constraints.Where(c => c != null).Select(c => new constraint_results {
                constraintId = c.constraintId,
                forceResult = ReactionPrimitive.force(c.Location, 0, c.constraintId),
                momentResult = ReactionPrimitive.moment(c.Location, 0, c.constraintId),
            }).ToArray();

        /// <summary>At each support: the sum of the end forces of the spans meeting there (no load acts on a node
        /// itself: each belongs to a span); the moment at fixed supports.</summary>
        static ReactionPrimitive[] supportReactions(SubProblem[] subProblems, ConstraintPrimitive[] nodes)
        {
            var list = new List<ReactionPrimitive>();
            for (int i = 0; i < nodes.Length; ++i) {
                var c = nodes[i];
                if (!c.isSupport) continue;
                NumericValue F = NumericValue.Zero, M = NumericValue.Zero;
                // Node i is the right end of span i - 1 (Q[2], Q[3]) and the left end of span i
                // (Q[0], Q[1]). The first and last nodes have only one of these.
                if (i > 0) { F += subProblems[i - 1].Q[2]; M += subProblems[i - 1].Q[3]; }
                if (i < subProblems.Length) { F += subProblems[i].Q[0]; M += subProblems[i].Q[1]; }
                var f = ReactionPrimitive.force(c.Location, F.Cleaned, c.constraintId);
                f.subProblemIndex = c.subProblemIndex;
                list.Add(f);
                // A moment reaction is emitted only where rotation is restrained. Elsewhere the
                // summed M is discarded.
                if (c.restrainsRotation) {
                    var mo = ReactionPrimitive.moment(c.Location, M.Cleaned, c.constraintId);
                    mo.subProblemIndex = c.subProblemIndex;
                    list.Add(mo);
                }
            }
            return list.ToArray();
        }

        static constraint_results[] constraintResults(solver_input input, ConstraintPrimitive[] nodes, ReactionPrimitive[] reactions)
        {
            var results = new List<constraint_results>();
            foreach (var c in input.constraints) {
                if (c == null) continue;
                // Constraints are matched by id, and a null id never matches.
                int nodeIndex = Array.FindIndex(nodes, n => n.constraintId != null && n.constraintId == c.constraintId);
                var r = new constraint_results {
                    constraintId = c.constraintId,
                    forceResult = ReactionPrimitive.force(c.Location, 0, c.constraintId),
                    momentResult = ReactionPrimitive.moment(c.Location, 0, c.constraintId),
                };
                if (c.constraintId != null && nodeIndex >= 0) {
                    var node = nodes[nodeIndex];
                    r.subProblemIndex = node.subProblemIndex;
                    // The first reaction with this id is taken for the force and for the moment.
                    var f = reactions.FirstOrDefault(x => x.isForce && x.loadId == c.constraintId);
                    var m = reactions.FirstOrDefault(x => x.isMoment && x.loadId == c.constraintId);
                    if (f != null) r.forceResult = f;
                    if (m != null) r.momentResult = m;
                } else {
                    var host = nodes.FirstOrDefault(n => c.constraintId != null && n.mergedConstraintIds.Contains(c.constraintId));
                    if (host != null) r.subProblemIndex = host.subProblemIndex;
                }
                results.Add(r);
            }
            return results.ToArray();
        }

        /// <summary>
        /// Equilibrium of the whole beam: the loads (as applied to the spans) and the reactions must sum to zero
        /// in force and in moment about x = 0, within <see cref="EQUILIBRIUM_RATIO_THRESHOLD"/> of the sum of
        /// their magnitudes.
        /// </summary>
        private void performSanityCheck(solver_input solverInput, ref reactions_solution solution)
        {
            // These are the loads as placed on the spans: dropped loads are left out, and clipped
            // or cut ones count by their pieces.
            var loads = solution.subProblems.SelectMany(sp => sp.input.reactions).ToList();
            var all = loads.Concat(solution.supportReactions).ToList();
            double L = solverInput.beamLength;
            double sumF = 0, scaleF = 0, sumM = 0, scaleM = 0;
            foreach (var r in all) {
                double f = r.resultantForce, m = r.momentAbout(0);
                sumF += f;
                sumM += m;
                if (r.isDistributed) {
                    // The scale is the mean absolute intensity times the length. Example: 2 to 4
                    // over a length of 3 gives 9. For mixed signs this exceeds the resultant.
                    double w = 0.5 * (Math.Abs(r.Value.value) + Math.Abs(r.ValueB.value)) * (r.PositionB - r.Position);
                    scaleF += w;
                    // L bounds every lever arm about x = 0.
                    scaleM += w * L;
                } else if (r.isForce) {
                    scaleF += Math.Abs(f);
                    scaleM += Math.Abs(f) * L;
                } else scaleM += Math.Abs(m);
            }
            solution.forceResidual = sumF;
            solution.forceScale = scaleF;
            solution.momentResidual = sumM;
            solution.momentScale = scaleM;
            // The negated comparison makes a NaN residual or scale count as a failure.
            solution.forceSanityCheckFailure = !(Math.Abs(sumF) <= EQUILIBRIUM_RATIO_THRESHOLD * scaleF);
            solution.momentSanityCheckFailure = !(Math.Abs(sumM) <= EQUILIBRIUM_RATIO_THRESHOLD * scaleM);
        }
    }
}

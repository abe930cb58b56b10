using System;
using System.Collections.Generic;
using System.Linq;
using ixsavo.model.equations;
using ixsavo.model.solver;

namespace ixsavo.equations {
    /// <summary>
    /// The piecewise equations of V, M, θ and y of solved spans: each span is cut where a load starts, stops or
    /// stands; each range gets the terms (the span's left end force and moment, its starting slope and
    /// deflection, each load left of the range) and their sum.
    /// </summary>
    class EquationServices
    {

        readonly ReactionEquationsService reactionEquationsService;

        public EquationServices()
        {
            reactionEquationsService = new ReactionEquationsService();
        }

        /// <summary>
        /// 1e-10 of the span length. The floor keeps it positive for a zero-length span. For
        /// example, L = 5 gives 5e-10.
        /// </summary>
        static double tolerance(SubProblem sp) => 1e-10 * Math.Max(sp.L, 1e-300);

        /// <summary>The span's ends and every place a load starts, stops or stands, sorted, distinct.</summary>
        public double[] breakpoints(SubProblem sp)
        {
            double tol = tolerance(sp);
            var xs = new List<double> { sp.left, sp.right };
            foreach (var r in sp.input.reactions ?? new ReactionPrimitive[0]) {
                xs.Add(r.Position);
                if (r.isDistributed) xs.Add(r.PositionB);
            }
            xs.Sort();
            var result = new List<double>();
            foreach (var x in xs) {
                // Positions outside the span by more than tol are dropped. Those within tol are
                // clamped onto the span.
                if (x < sp.left - tol || x > sp.right + tol) continue;
                double c = Math.Min(Math.Max(x, sp.left), sp.right);
                // A point within tol of the previous one is merged into it. For example, left 0,
                // right 4 and a load from 1 to 3 give {0, 1, 3, 4}.
                if (result.Count == 0 || c - result[result.Count - 1] > tol) result.Add(c);
            }
            // The last point is forced to exactly sp.right, since a nearby load position may have
            // taken its place.
            if (result[result.Count - 1] != sp.right) result[result.Count - 1] = sp.right;
            // When all points merged into one, right is repeated so that at least one range
            // exists.
            if (result.Count == 1) result.Add(sp.right);
            return result.ToArray();
        }

        /// <summary>The primitives whose terms the span's equations have: left end force and moment, shape, loads.</summary>
        public IEnumerable<ReactionPrimitive> terms(SubProblem sp)
        {
            // Used only when both left end reactions are present.
            if (sp.fixedEndReactions.Count >= 2) { yield return sp.fixedEndReactions[0]; yield return sp.fixedEndReactions[1]; }
            if (sp.shapeFunction != null) yield return sp.shapeFunction;
            foreach (var r in sp.input.reactions ?? new ReactionPrimitive[0]) yield return r;
        }

        public EquationPartition[] partitions(SubProblem sp)
        {
            var xs = breakpoints(sp);
            double tol = tolerance(sp), EI = sp.input.EI;
            // n breakpoints give n - 1 ranges.
            var result = new EquationPartition[xs.Length - 1];
            for (int i = 0; i + 1 < xs.Length; ++i) {
                double l = xs[i], r = xs[i + 1];
                var list = new List<coefficient_equations>();
                var aggregate = coefficient_equations.zero(l, r, "Σ");
                foreach (var t in terms(sp)) {
                    var e = reactionEquationsService.equationsFor(t, l, r, EI, tol);
                    // Zero terms are left out of the list. They would add nothing to the sum.
                    if (e.isZero) continue;
                    list.Add(e);
                    aggregate += e;
                }
                // Set again after the sums, so the aggregate is labeled Σ whatever += yields.
                aggregate.label = "Σ";
                result[i] = new EquationPartition { left = l, right = r, equations = list, aggregate = aggregate };
            }
            return result;
        }

        public (SubProblem, EquationPartition[])[] equations(SubProblem[] subProblems)
            => subProblems.Select(sp => (sp, partitions(sp))).ToArray();

        /// <summary>
        /// Keeps span order, then range order, and pairs each range with its span.
        /// </summary>
        public (SubProblem, EquationPartition)[] flatten((SubProblem, EquationPartition[])[] equations)
            => equations.SelectMany(e => e.Item2.Select(p => (e.Item1, p))).ToArray();
    }
}

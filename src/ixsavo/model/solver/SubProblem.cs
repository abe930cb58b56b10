using jalrofen.numerics;
using System.Collections.Generic;

namespace ixsavo.model.solver {
    /// <summary>
    /// One span of the beam between two consecutive constraints (an element of the matrix method), with what the
    /// solver works out for it. Local degrees of freedom, in this order: [y1, θ1, y2, θ2] (deflection up, rotation
    /// counterclockwise, at the left and right ends); end forces likewise [F1, M1, F2, M2], the forces (up) and
    /// moments (counterclockwise) that the nodes apply to the span.
    /// </summary>
    internal class SubProblem {
        /// <summary>
        /// sub_problem_input is a struct. Set its fields through this field directly, because a
        /// local copy does not write back. left, right and L read from it.
        /// </summary>
        public sub_problem_input input;
        /// <summary>Index of this span, from the left.</summary>
        public int index;

        /// <summary>Global degree of freedom of each local one.</summary>
        public int[] globalMatrixAddresses;

        /// <summary>Span stiffness, 4x4, EI/L^3 [[12, 6L, -12, 6L], [6L, 4L², -6L, 2L²], ...].</summary>
        public NumericMatrix stiffness;
        /// <summary>Spring constants at the local degrees of freedom that this span carries into the global matrix
        /// (a spring at a node is counted once, with the span that starts there, or the last span).</summary>
        public NumericVector springConstants;
        public NumericMatrix springs; //this is like, stiffness transformed to global orientation.
        /// <summary>Fixed-end forces of the span's loads [F1, M1, F2, M2] (both ends clamped).</summary>
        public NumericVector fixedEndSolution;
        /// <summary>stiffness · (the prescribed part of d): the end forces the settlements cause.</summary>
        public NumericVector settlementContribution;

        /// <summary>Nodal displacements [y1, θ1, y2, θ2] found by the solver.</summary>
        public NumericVector d;

        /// <summary>End forces at the left end [F1, M1].</summary>
        public NumericVector q1;
        /// <summary>End forces at the right end [F2, M2].</summary>
        public NumericVector q2;

        /// <summary>All end forces: Q = stiffness · d + fixedEndSolution.</summary>
        public NumericVector Q;

        /// <summary>A <see cref="ShapeFunction"/>: the slope and deflection the span starts with.</summary>
        public ReactionPrimitive shapeFunction;

        /// <summary>The end forces as primitives: left force, left moment, right force, right moment.
        /// The first two start the span's equations.</summary>
        public readonly List<ReactionPrimitive> fixedEndReactions = new List<ReactionPrimitive>();

        public double left => input.left;
        public double right => input.right;
        /// <summary>
        /// L is right − left, so a span from 2 to 5 has L = 3. A zero or negative L counts as a
        /// local matrix failure.
        /// </summary>
        public double L => input.L;

        public override string ToString() => $"SubProblem#{index} [{left}, {right}]";
    }
}

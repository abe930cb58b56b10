using jalrofen.numerics;
using System.Collections.Generic;

namespace ixsavo.model.solver {
    internal class SubProblem {
        public sub_problem_input input;

        public int[] globalMatrixAddresses;

        public NumericMatrix stiffness;
        public NumericVector springConstants;
        public NumericMatrix springs; //this is like, stiffness transformed to global orientation.
        public NumericVector fixedEndSolution;
        public NumericVector settlementContribution;

        public NumericVector d;

        public NumericVector q1;
        public NumericVector q2;

        public NumericVector Q;

        public ReactionPrimitive shapeFunction;

        public readonly List<ReactionPrimitive> fixedEndReactions = new List<ReactionPrimitive>();
    }
}

using jalrofen.numerics;

namespace ixsavo.model.solver {
    /// <summary>What one span is given: its ends, EI, the loads on it (clipped to it), its end constraints.</summary>
    internal struct sub_problem_input {
        public bool isLast;
        private double _left;
        private double _right;
        public double left { get => _left; set { _left = value; } }
        public double right { get => _right; set { _right = value; } }
        public double EI;

        public ReactionPrimitive[] reactions;

        /// <summary>
        /// For example, a span from 4 to 10 gives 6.
        /// </summary>
        public double L => _right - _left;

        /// <summary>The span ends unconstrained on one side.</summary>
        public bool isCantilever => leftConstraint == null || rightConstraint == null;

        /// <summary>
        /// A null constraint marks a free end and makes isCantilever true.
        /// </summary>
        public ConstraintPrimitive leftConstraint;
        public ConstraintPrimitive rightConstraint;
    }
}

using jalrofen.numerics;

namespace ixsavo.model.solver {
    internal struct sub_problem_input {
        public bool isLast;
        private double _left;
        private double _right;
        public double left { set { _left = value; } }
        public double right { set { _right = value; } }
        public double EI;

        public ReactionPrimitive[] reactions;

        public double L => _right - _left;

        public bool isCantilever => leftConstraint == null || rightConstraint == null;

        public ConstraintPrimitive leftConstraint;
        public ConstraintPrimitive rightConstraint;
    }
}

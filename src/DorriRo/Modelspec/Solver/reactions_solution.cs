using jalrofen.numerics;
using ixsavo.model.design.loads;

namespace ixsavo.model.solver {
    internal struct reactions_solution {
        private SubProblem[] _subProblems;
        private ReactionPrimitive[] _supportReactions;
        private bool _globalMatrixFailure;
        private bool _localMatrixFailure;
        private bool _forceSanityCheckFailure;
        private bool _momentSanityCheckFailure;

        public SubProblem[] subProblems { set { _subProblems = value; } }
        public ReactionPrimitive[] supportReactions { set { _supportReactions = value; } }
        public bool globalMatrixFailure { set { _globalMatrixFailure = value; } }
        public bool localMatrixFailure { set { _localMatrixFailure = value; } }
        public bool forceSanityCheckFailure { set { _forceSanityCheckFailure = value; } }
        public bool momentSanityCheckFailure { set { _momentSanityCheckFailure = value; } }

        public bool isUnstable => _globalMatrixFailure || _localMatrixFailure;
        public bool solutionFound => !isUnstable && !_forceSanityCheckFailure && !_momentSanityCheckFailure;
    }
}

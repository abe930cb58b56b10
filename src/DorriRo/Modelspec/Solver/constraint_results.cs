using ixsavo.model.design.loads;

namespace ixsavo.model.solver {

    internal struct constraint_results {
        private string _constraintId;
        private int _subProblemIndex;
        private LoadModel _forceResult;
        private LoadModel _momentResult;

        public string constraintId { set { _constraintId = value; } }
        public int subProblemIndex { set { _subProblemIndex = value; } }
        public LoadModel forceResult { set { _forceResult = value; } }
        public LoadModel momentResult { set { _momentResult = value; } }
    }
}

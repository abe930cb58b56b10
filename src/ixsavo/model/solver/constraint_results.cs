namespace ixsavo.model.solver {

    /// <summary>
    /// The reaction of one input constraint: force (up) and moment (counterclockwise), as primitives at the
    /// constraint's location. A constraint merged into another one at the same place, and a Gerber joint, get 0.
    /// </summary>
    internal struct constraint_results {
        private string _constraintId;
        private int _subProblemIndex;
        private ReactionPrimitive _forceResult;
        private ReactionPrimitive _momentResult;

        public string constraintId { get => _constraintId; set { _constraintId = value; } }
        /// <summary>
        /// This is the index carried by the constraint: the span that starts there, or the last
        /// span for the right end.
        /// </summary>
        public int subProblemIndex { get => _subProblemIndex; set { _subProblemIndex = value; } }
        public ReactionPrimitive forceResult { get => _forceResult; set { _forceResult = value; } }
        public ReactionPrimitive momentResult { get => _momentResult; set { _momentResult = value; } }

        /// <summary>
        /// A missing primitive reads as 0, so callers need no null check.
        /// </summary>
        public double force => _forceResult?.Value.value ?? 0;
        public double moment => _momentResult?.Value.value ?? 0;
    }
}

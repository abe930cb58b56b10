using System.Collections.Generic;
using System.Linq;

namespace ixsavo.model.solver {
    /// <summary>What the matrix method gives: spans solved, support reactions, and whether it worked.</summary>
    internal struct reactions_solution {
        private SubProblem[] _subProblems;
        private ReactionPrimitive[] _supportReactions;
        private bool _globalMatrixFailure;
        private bool _localMatrixFailure;
        private bool _forceSanityCheckFailure;
        private bool _momentSanityCheckFailure;

        public SubProblem[] subProblems { get => _subProblems; set { _subProblems = value; } }
        /// <summary>Reactions of the supports (merged per location): a force (up) for each support, and a moment
        /// (counterclockwise) for each fixed one; loadId is the constraint's id.</summary>
        public ReactionPrimitive[] supportReactions { get => _supportReactions; set { _supportReactions = value; } }
        /// <summary>The global stiffness is singular: the supports do not hold the beam (a mechanism).</summary>
        public bool globalMatrixFailure { get => _globalMatrixFailure; set { _globalMatrixFailure = value; } }
        /// <summary>A span cannot be set up (zero or negative length, EI not positive and finite).</summary>
        public bool localMatrixFailure { get => _localMatrixFailure; set { _localMatrixFailure = value; } }
        /// <summary>
        /// Either sanity flag makes solutionFound false, even when both matrices solved.
        /// </summary>
        public bool forceSanityCheckFailure { get => _forceSanityCheckFailure; set { _forceSanityCheckFailure = value; } }
        public bool momentSanityCheckFailure { get => _momentSanityCheckFailure; set { _momentSanityCheckFailure = value; } }

        /// <summary>One result per input constraint (by id).</summary>
        public constraint_results[] constraintResults { get; set; }
        /// <summary>Residual of the vertical force balance (loads + reactions), and the scale it is compared with.</summary>
        public double forceResidual { get; set; }
        public double forceScale { get; set; }
        /// <summary>Residual of the moment balance about x = 0, and the scale it is compared with.</summary>
        public double momentResidual { get; set; }
        public double momentScale { get; set; }

        /// <summary>
        /// Only the matrix failures count here. A solution that is stable but out of balance is not
        /// unstable, yet solutionFound is still false.
        /// </summary>
        public bool isUnstable => _globalMatrixFailure || _localMatrixFailure;
        /// <summary>
        /// For example, a singular global matrix gives false even when both sanity checks passed.
        /// </summary>
        public bool solutionFound => !isUnstable && !_forceSanityCheckFailure && !_momentSanityCheckFailure;
    }
}

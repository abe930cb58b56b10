namespace ixsavo.model.solver
{
    /// <summary>How a calculation went, for the views to decide what to show.</summary>
    internal struct solver_output_flags
    {
        public bool hasSupports;
        public bool hasLoads;
        public bool isUnstable;
        public bool solutionFound;
        public bool globalMatrixFailure;
        public bool localMatrixFailure;
        public bool forceSanityCheckFailure;
        public bool momentSanityCheckFailure;
        /// <summary>There are results worth showing: a solution was found.</summary>
        public bool displayResults => solutionFound;

        public static solver_output_flags from(solver_input input, reactions_solution r) => new solver_output_flags {
            hasSupports = input.hasAnySupports,
            hasLoads = input.hasAnyLoads,
            isUnstable = r.isUnstable,
            solutionFound = r.solutionFound,
            globalMatrixFailure = r.globalMatrixFailure,
            localMatrixFailure = r.localMatrixFailure,
            forceSanityCheckFailure = r.forceSanityCheckFailure,
            momentSanityCheckFailure = r.momentSanityCheckFailure,
        };
    }
}

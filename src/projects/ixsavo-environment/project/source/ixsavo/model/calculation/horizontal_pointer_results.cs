namespace ixsavo.model.calculation
{
    /// <summary>
    /// Shear, moment, slope and deflection at one place x along the beam (the horizontal ruler). At a point where
    /// a value jumps (a point load, a support) the plain fields hold the value just right of x (just left at the
    /// right end of the beam), the *Left fields the value just left of x.
    /// </summary>
    internal struct horizontal_pointer_results
    {
        public double x;
        public double shear;
        public double moment;
        public double slope;
        public double deflection;

        public double shearLeft;
        public double momentLeft;
        public double slopeLeft;

        /// <summary>Index of the span (sub-problem) that x falls in.</summary>
        public int subProblemIndex;

        /// <summary>The bending stress at x at the section's extreme fibre (moment over the elastic section modulus),
        /// what the top and bottom bending stress diagrams show; 0 where the reading was made without the section.</summary>
        public double bendingStress;
    }
}

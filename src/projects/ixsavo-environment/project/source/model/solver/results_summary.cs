namespace ixsavo.model.solver
{
    /// <summary>
    /// The extreme values of shear, moment, slope and deflection along the beam and where they occur, and the
    /// reactions. maxAbs* keep their sign. Conventions: V = sum of the upward forces left of x, M sagging positive,
    /// θ counterclockwise, y up; reactions: forces up, moments counterclockwise.
    /// </summary>
    internal struct results_summary
    {
        public double beamLength;

        public extreme_value maxShear;
        public extreme_value minShear;
        public extreme_value maxAbsShear;

        public extreme_value maxMoment;
        public extreme_value minMoment;
        public extreme_value maxAbsMoment;

        public extreme_value maxSlope;
        public extreme_value minSlope;
        public extreme_value maxAbsSlope;

        public extreme_value maxDeflection;
        public extreme_value minDeflection;
        public extreme_value maxAbsDeflection;

        public ReactionPrimitive[] reactions;
        public constraint_results[] constraintResults;
    }
}

namespace ixsavo.view.design.controller
{
    /// <summary>The deflection limits below and above the beam (y).</summary>
    internal struct deflection_limits
    {
        public limit_value limitYNeg;
        public limit_value limitYPos;
    }
}

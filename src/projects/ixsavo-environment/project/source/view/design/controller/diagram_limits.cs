namespace ixsavo.view.design.controller
{
    /// <summary>The limits below and above zero of one diagram.</summary>
    internal struct diagram_limits
    {
        public limit_value limitNeg;
        public limit_value limitPos;
    }
}

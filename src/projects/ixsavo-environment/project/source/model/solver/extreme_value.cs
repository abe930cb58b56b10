namespace ixsavo.model.solver
{
    /// <summary>A value and where along the beam it occurs.</summary>
    internal struct extreme_value
    {
        public double value;
        public double x;

        public override string ToString() => $"{value} at x={x}";
    }
}

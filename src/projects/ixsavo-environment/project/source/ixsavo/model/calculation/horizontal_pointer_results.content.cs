namespace ixsavo.model.calculation
{
    internal partial struct horizontal_pointer_results
    {
        /// <summary>The bending stress at x at the section's extreme fibre (moment over the elastic section modulus),
        /// what the top and bottom bending stress diagrams show; 0 where the reading was made without the section.</summary>
        public double bendingStress;
    }
}

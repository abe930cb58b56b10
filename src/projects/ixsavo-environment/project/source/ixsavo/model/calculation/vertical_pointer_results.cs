namespace ixsavo.model.calculation
{
    /// <summary>
    /// Stresses at one point of the cross-section at x (the vertical ruler): at height <see cref="y"/> above the
    /// neutral axis, the bending stress σ = -M y / I (tension positive) and, where the section's first moment of
    /// area Q above that height and its width b there are given, the shear stress τ = V Q / (I b).
    /// </summary>
    internal struct vertical_pointer_results
    {
        public double x;
        public double y;
        public double shear;
        public double moment;
        public double normalStress;
        public double? shearStress;
    }
}

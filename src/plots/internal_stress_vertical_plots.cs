namespace ixsavo.model.plots
{
    /// <summary>
    /// The stresses over the height of the section where the horizontal ruler stands (y: height above the neutral
    /// axis, value: stress): the largest and smallest shear and normal (bending) stresses.
    /// </summary>
    struct internal_stress_vertical_plots
    {
        public plot_model max_shear_stress;
        public plot_model min_shear_stress;
        public plot_model max_normal_stress;
        public plot_model min_normal_stress;
    }
}

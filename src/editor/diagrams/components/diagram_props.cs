namespace ixsavo.view.design.editor.diagrams.components
{
    /// <summary>
    /// Which diagram a PlotViewGroupHelper shows, and so which limits and excess plots it takes from the update.
    /// lateral, acceleration, gravity and torsion come from another version of the program (this one computes
    /// none of them); they are kept as bare members so that PlotViewGroupHelper's switch stands.
    /// </summary>
    internal enum diagram_props
    {
        bending,
        deflection,
        lateral,
        acceleration,
        gravity,
        torsion,
        shear,
        /// <summary>The slope diagram: it has no limit.</summary>
        slope,
    }
}

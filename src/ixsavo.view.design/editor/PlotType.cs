namespace ixsavo.view.design.editor
{
    /// <summary>
    ///     The plots a design preview's left plot area shows.
    /// </summary>
    internal enum PlotType
    {
        deflection,
        sensitivity
    }
}

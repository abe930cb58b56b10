namespace ixsavo.model.plots
{
    /// <summary>
    /// The stresses along the beam at the height where the vertical ruler stands, handed with the horizontal ruler's
    /// results (ResultsBroadcastController.onHorizontalRulerUpdate); no panel of this program reads them yet.
    /// </summary>
    struct internal_stress_horizontal_plots
    {
    }
}

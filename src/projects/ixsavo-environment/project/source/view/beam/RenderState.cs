namespace ixsavo.view.beam
{
    /// <summary>
    /// How a marker is drawn, from grayed out up to filling its touch rectangle.
    /// </summary>
    enum RenderState
    {
        GrayedOut,
        Normal,
        Enlarged,
        // Drawn at its full size, filling its touch rectangle.
        InTouchRectangle
    }
}

namespace jalrofen.view {
    /// <summary>
    /// A portable view that paints itself as the background of its native view.
    /// </summary>
    internal interface IBackgroundDrawing {
    }
}

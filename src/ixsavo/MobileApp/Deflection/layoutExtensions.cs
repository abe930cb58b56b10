namespace jalrofen.view {
    /// <summary>Layout helpers; the frame editor's views import them (nothing from them is used yet).</summary>
    static partial class layoutExtensions {
    }
}

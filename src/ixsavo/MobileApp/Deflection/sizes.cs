namespace ixsavo.view {
    /// <summary>The views' sizes; the frame editor's views import them (nothing from them is used yet).</summary>
    static partial class sizes {
    }
}

namespace jalrofen.core.config {
    /// <summary>The configuration constants; the frame editor's content view imports them (nothing from them is used yet).</summary>
    static partial class constants {
    }
}

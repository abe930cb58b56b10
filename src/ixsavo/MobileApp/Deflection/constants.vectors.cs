namespace jalrofen.vectors {
    /// <summary>The vector constants; the frame editor's content view imports them (nothing from them is used yet).</summary>
    static partial class constants {
    }
}

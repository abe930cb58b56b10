namespace jalrofen.utils {
    /// <summary>Built-in helpers; the frame editor's content view imports them (nothing from them is used yet).</summary>
    static partial class built_in {
    }
}

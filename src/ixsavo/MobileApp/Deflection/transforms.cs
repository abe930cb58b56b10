namespace jalrofen.stringextensions {
    /// <summary>Text transforms; the frame editor's content view imports them (nothing from them is used yet).</summary>
    static partial class transforms {
    }
}

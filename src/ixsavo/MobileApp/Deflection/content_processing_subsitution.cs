namespace jalrofen.stringextensions {
    /// <summary>Text substitutions; the frame editor's views import them (nothing from them is used yet).</summary>
    static partial class content_processing_subsitution {
    }
}

namespace ixsavo.view.appearance {
    /// <summary>The views' fonts; the frame editor's toolbar imports them (nothing from them is used yet).</summary>
    static partial class fonts {
    }
}

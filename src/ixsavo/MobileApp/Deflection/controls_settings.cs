namespace ixsavo.view {
    /// <summary>The controls' settings; the frame editor's view imports them (nothing from them is used yet).</summary>
    static partial class controls_settings {
    }
}

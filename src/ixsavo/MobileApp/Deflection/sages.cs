namespace ixsavo.view.settings.view {
    /// <summary>The settings' stored keys; the frame editor's content view imports them (nothing from them is used yet).</summary>
    static partial class sages {
    }
}

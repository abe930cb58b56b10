namespace ixsavo.view.appearance {
    /// <summary>The app's general appearance: the theme the frame editor's views style with.</summary>
    static partial class general {
        public static jalrofen.core.config.theme AppTheme => jalrofen.view.controls.Singleton.inst.ixsavoTheme;
    }
}

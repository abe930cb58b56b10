namespace ixsavo.view.materiallibrary {
    static class TargetPlatformX {
        /// <summary>Toolbars leave the window's safe area free: not on the desktop, whose windows keep their title bars apart.</summary>
        public const bool show_toolbars_with_safe_area = false;
    }
}

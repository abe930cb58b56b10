using System.Runtime.CompilerServices;
using jalrofen.core.config;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.view.components {

    /// <summary>
    /// The theme the label buttons (the dropdown) are drawn with: the app's current theme.
    /// </summary>
    internal static class LabelUITheme {
        public static theme Current { [MethodImpl(_mi.NoInlining)]get => global::ixsavo.view.design.ThemeController.instance.currentTheme; }
    }
}

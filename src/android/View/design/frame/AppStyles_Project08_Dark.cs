using jalrofen.core.config;

namespace ixsavo.view.styles.themes {
  /// <summary>The style the frame editor draws with: the app's theme.</summary>
  static class AppStyles_Project08_Dark {
    public static theme instance => jalrofen.view.controls.Singleton.inst.ixsavoTheme;
  }
}

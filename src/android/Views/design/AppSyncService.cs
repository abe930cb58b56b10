namespace ixsavo.app {
  /// <summary>The app's sync statics; <see cref="ixsavo.view.design.DesignViewActivity"/> names it (nothing from it is used yet).</summary>
  static class AppSyncService {
  }
}

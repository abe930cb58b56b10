namespace ixsavo.app {
  /// <summary>The app's statics; <see cref="ixsavo.view.design.edit_frame_design_context"/> names it (nothing from it is used yet).</summary>
  static class App {
  }
}

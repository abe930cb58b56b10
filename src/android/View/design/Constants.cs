namespace ixsavo.view.design.context {
  /// <summary>The design screens' constants; <see cref="ixsavo.view.design.edit_frame_design_context"/> names it (nothing from it is used yet).</summary>
  static class Constants {
  }
}

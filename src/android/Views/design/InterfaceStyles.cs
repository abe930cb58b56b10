namespace ixsavo.app {
  /// <summary>The interface styles; <see cref="ixsavo.view.design.DesignViewActivity"/> names its type (nothing from it is used yet).</summary>
  static class InterfaceStyles {
    internal enum type {
    }
  }
}

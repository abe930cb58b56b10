namespace ixsavo.view.styles {
  /// <summary>The frame editor's measures: how near a touch must come to a node to take it, and a node's button size.</summary>
  static class RenderConstants {
    public static screen_length thresholdDistance => new screen_length(20);
    public static screen_length circleButtonSize => new screen_length(12);
  }
}

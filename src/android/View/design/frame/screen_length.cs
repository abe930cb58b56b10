namespace ixsavo.view.styles {
  /// <summary>A length in screen points (a desktop screen's pixels).</summary>
  readonly struct screen_length {
    readonly double points;
    public screen_length(double points) { this.points = points; }
    public double toMobileScreenPixels => points;
  }
}

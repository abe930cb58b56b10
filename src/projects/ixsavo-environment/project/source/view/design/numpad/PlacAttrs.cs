namespace ixsavo.view.design.numpad
{
    /// <summary>How the numpad shows a text beside the value: the text, the widest it may be drawn, and the widest the line may be before it wraps (pixels; null: no limit).</summary>
    readonly record struct PlacAttrs(string showingOnly, double? prefixMaxWidthPx, double? nowrapMaxWidthPx);
}

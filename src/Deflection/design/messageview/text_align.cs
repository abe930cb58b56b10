namespace jalrofen.type
{
    /// <summary>Where text sits in its rectangle: across (left, center, right) or down (top, center, bottom).</summary>
    enum text_align { left, center, right }
}

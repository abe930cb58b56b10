namespace jalrofen.drawing
{
    // Where text stands against the point drawChars gives it: Top hangs it from the point.
    internal enum KnuthAlignment
    {
        Top
    }
}

namespace jalrofen.vectors
{
    /// <summary>
    /// Names the component of a <see cref="Vector"/> by its axis: the value is the component's index.
    /// </summary>
    internal enum VectorDirection
    {
        X = 0,
        Y = 1,
        Z = 2
    }
}

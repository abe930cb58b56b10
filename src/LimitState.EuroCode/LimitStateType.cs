namespace limitstate
{
    /// <summary>The limit state (EN 1990, 3.3 and 3.4) that a load combination is checked against.</summary>
    public enum LimitStateType {
        Ultimate,
        Serviceability
    }
}

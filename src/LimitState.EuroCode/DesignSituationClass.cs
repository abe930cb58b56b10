namespace limitstate
{
    /// <summary>The design situations of EN 1990 (3.2) that a load combination belongs to.</summary>
    public enum DesignSituationClass {
        Persistent,
        Transient,
        Accidental,
        Seismic
    }
}

namespace jalrofen.magnitude
{
    /// <summary>
    /// The unit symbols the unit strings are built from.
    /// </summary>
    static class StudiedCaseHolderUtils
    {
        public const string meters = "m";
        public const string kilograms_forceInMeter = "kgf";
    }
}

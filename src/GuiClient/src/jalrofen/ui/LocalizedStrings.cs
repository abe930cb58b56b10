namespace jalrofen.localization
{
    /// <summary>The ruler's label formats ({0}: the distance shown).</summary>
    static class LocalizedStrings
    {
        public const string _0_SPAN = "{0} span", N_0 = "{0}";
    }
}

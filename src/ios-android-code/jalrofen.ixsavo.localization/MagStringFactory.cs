using jalrofen.localization;

namespace jalrofen.ixsavo.localization
{
    /// <summary>
    /// Where the strings of magnitudes (units) come from.
    /// </summary>
    static class MagStringFactory
    {
        public static AbstractLocalizableStringFactory Factory { get; set; }
    }
}

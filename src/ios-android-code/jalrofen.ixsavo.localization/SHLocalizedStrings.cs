using jalrofen.localization;

namespace jalrofen.ixsavo.localization
{
    /// <summary>
    /// Where the app's localized strings come from.
    /// </summary>
    static class SHLocalizedStrings
    {
        public static AbstractLocalizableStringFactory Factory { get; set; }
    }
}

namespace beamer.localization
{
    static partial class Strings
    {
        public const string SettingsTitle = "Settings";
    }
}

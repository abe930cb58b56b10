using jalrofen.app;

namespace jalrofen.system
{
    static class CocoaKeyStrings
    {
        /// <summary>
        /// The key under which the app's defaults store a value: the settings base key, then the key.
        /// </summary>
        public static string AsCocoaKeyString(this string key)
        {
            return Constants.UserSettingsBaseKey + key;
        }
    }
}

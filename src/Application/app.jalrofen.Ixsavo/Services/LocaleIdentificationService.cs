/*
 * Gives callers one shared instance and the language code used for Traditional Chinese.
 */
using jalrofen.localization;

namespace jalrofen.services
{
    internal class LocaleIdentificationService
    {
        public const string TRADITIONAL_CHINESE_LANG_CODE = "zh-hant";

        static public readonly LocaleIdentificationService Instance = new LocaleIdentificationService();
    }
}

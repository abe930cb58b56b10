/*
 * Exposes Current, one shared instance of a localizable string factory.
 */
using jalrofen.localization;

namespace jalrofen.apps.nls {
    class NLStrings : AbstractLocalizableStringFactory {
        public static readonly NLStrings Current = new NLStrings();
    }
}

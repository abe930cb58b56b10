using System;

namespace jalrofen.core.config
{
    /// <summary>The dark style set's theme.</summary>
    static class dark
    {
        /// <summary>Its default theme: the program has one colour scheme.</summary>
        public static theme defaults => Themes.ColorSchemeDefault;
    }
}

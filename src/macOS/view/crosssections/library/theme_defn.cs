/*
 * Turns a theme name into a theme: dark and light come from the shared themes, and blue is built
 * here.
 */
using System;
using System.IO;
using System.Linq;
using jalrofen.core.config;
using jalrofen.drawing;

namespace ixsavo.view.crosssections.library
{
    /// <summary>A theme by its name.</summary>
    class theme_defn
    {
        readonly theme_name name;
        public theme_defn(theme_name name) { this.name = name; }
        /// <summary>
        /// Any name other than dark or blue gives the light theme.
        /// </summary>
        public theme get_final_theme() => name == theme_name.dark ? theme.dark : name == theme_name.blue ? blue : theme.light;

        /// <summary>
        /// Each read builds a new theme object, so a change made to one does not reach the next.
        /// </summary>
        static theme blue => new theme {
            bg = colors.White,
            bgActive = colors.AliceBlue,
            textColor = colors.DodgerBlue,
            accentColor = colors.DodgerBlue,
            iconColor = colors.SteelBlue,
        };
    }
}

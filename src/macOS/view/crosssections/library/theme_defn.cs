using System;
using System.IO;
using System.Linq;
using jalrofen.core.config;

namespace ixsavo.view.crosssections.library
{
    /// <summary>A theme by its name.</summary>
    class theme_defn
    {
        readonly theme_name name;
        public theme_defn(theme_name name) { this.name = name; }
        public theme get_final_theme() => name == theme_name.dark ? theme.dark : theme.light;
    }
}

/*
 * Reads the current theme from the shared Singleton each time it is asked.
 */
using System;
using System.Collections.Generic;
using jalrofen.view;

namespace jalrofen.core.config
{
    static class LensThemeManager
    {
        public static theme currentTheme => jalrofen.view.controls.Singleton.inst.ixsavoTheme;
    }
}

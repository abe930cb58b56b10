using System;
using jalrofen.core.config;

namespace jalrofen.core.config.cs
{
    /// <summary>The US imperial dark style set the equations page names (hl, ks).</summary>
    static partial class US_Imperial_dark { }
}

namespace jalrofen.core.config
{
    /// <summary>The dark style set's theme.</summary>
    static class dark
    {
        /// <summary>Its default theme: the program has one colour scheme.</summary>
        public static theme defaults => Themes.ColorSchemeDefault;
    }
}

namespace jalrofen.core
{
    /// <summary>Short names the cards use (using static).</summary>
    static partial class typealiases
    {
        /// <summary>The theme the app styles its cards with.</summary>
        public static theme __theme => jalrofen.view.controls.Singleton.inst.ixsavoTheme;
    }
}

namespace jalrofen.app
{
    /// <summary>The number display options the equations page names (using static).</summary>
    static class number_display_options { }
}

namespace jalrofen.drawing.functions
{
    /// <summary>The rectangle drawing functions the equations page names (using static).</summary>
    static class drawrect { }
}

namespace jalrofen.vectors.functions
{
    /// <summary>The vector functions the cards name (using static).</summary>
    static class add { }

    static class subtract { }
}

namespace ixsavo.model.design
{
    /// <summary>The equations page as the design screen shows it.</summary>
    static class EquationsModule
    {
        /// <summary>Hides the equations page (the design screen sets it).</summary>
        public static Action hide = () => { };

        public static void hideEquationsModule() => hide();
    }
}

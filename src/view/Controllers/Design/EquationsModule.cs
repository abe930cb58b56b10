using System;
using jalrofen.core.config;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.controls;

namespace jalrofen.core.config.cs
{
    /// <summary>The US imperial dark style set the equations page names (hl, ks).</summary>
    static class US_Imperial_dark { 
        /// <summary>The spacing between a card's rows (sm: small).</summary>
        public static class spacing
        {
            public const double sm = 8;
        }
}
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
    static class typealiases
    {
        /// <summary>The theme the app styles its cards with.</summary>
        public static theme __theme => jalrofen.view.controls.Singleton.inst.ixsavoTheme;

        // The other short names the cards use: a value as a maybe, the UI's font heights, the cards' style sheets.
        public static T? maybe<T>(T value) where T : struct => value;

        public static class fonts
        {
            /// <summary>The height of the UI's small font (captions, dates).</summary>
            public static double uiFontHeightSmall => 11;

            /// <summary>The height of the UI's normal font (body text, the equations page).</summary>
            public static double normalFontHeight => 13;
        }

        public static class __static
        {
            public static class styles
            {
                /// <summary>The geometry card's inputs: editable numeric fields, or plain figures when read-only (as the bracing card's).</summary>
                public static class GeometryCardView
                {
                    public static stylesheet editable => new stylesheet().label_style(__theme.label_style1).numeric_text_field_style(body_text_style: __theme.body_text_style, color_scheme: __theme.numeric_text_field_color_scheme1).padding(new Padding(0, 0, 10, 0)).text_align(Alignment.Right).size(new size(100, 22));

                    public static stylesheet readOnly => __theme.label_style1.digits(true).hugging_left().text_align(Alignment.Left);
                }
            }
        }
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

using System;
using jalrofen.core.config;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.controls;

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

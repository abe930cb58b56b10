using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.controls;

namespace jalrofen.core
{
    // The other short names the cards use: a value as a maybe, the UI's font heights, the cards' style sheets.
    static partial class typealiases
    {
        public static T? maybe<T>(T value) where T : struct => value;

        public static partial class fonts
        {
            /// <summary>The height of the UI's small font (captions, dates).</summary>
            public static double uiFontHeightSmall => 11;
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

namespace jalrofen.core.config.cs
{
    static partial class US_Imperial_dark
    {
        /// <summary>The spacing between a card's rows (sm: small).</summary>
        public static class spacing
        {
            public const double sm = 8;
        }
    }
}

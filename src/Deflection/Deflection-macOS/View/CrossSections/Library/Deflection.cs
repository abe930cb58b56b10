/*
 * Gives the section library's fonts and cell padding, plus the theme and background, which are
 * read from the screens' current theme on each request. Nothing is cached, so a theme change shows
 * on the next read.
 */
using System;
using System.Collections.Generic;
using jalrofen.drawing;
using jalrofen.core.config;
using System.Linq;
using jalrofen.view;

namespace ixsavo.view.crosssections.library
{
    /// <summary>Fonts and spacing of the cross-section library's property rows.</summary>
    static class Deflection
    {
        public static class Scheme
        {
            /// <summary>
            /// Each font property builds a new Font on every read, so no two callers share one Font
            /// instance.
            /// </summary>
            public static Font SmallLabelFont => new Font("", 11);
            public static Font SmallBoldLabelFont => new Font("", 11, FontStyle.Bold, null);
            public static Font BoldLabelFont => new Font("", 13, FontStyle.Bold, null);
            public static Font BodyFont => new Font("", 13);
            public const double cellPadding = 8;

            public static Font TinyItalicLabelFont => new Font("", 9, FontStyle.Italic, null);
            public static Font StandardItalicLabelFont => new Font("", 13, FontStyle.Italic, null);

            /// <summary>The library's theme (the screens' current one) and its background.</summary>
            public static theme Normal => LensThemeManager.currentTheme;
            /// <summary>
            /// Reads Normal again on each call, so the background follows whatever theme
            /// LensThemeManager reports at that moment.
            /// </summary>
            public static color getBackground() => Normal.bg;
        }
    }
}

/*
 * Names the palette's shared colours for allowed and denied states, an empty surface and plain
 * content text.
 */
using jalrofen.drawing;
using jalrofen.view;

namespace jalrofen.core.config
{
    /// <summary>The palette item themes are written in.</summary>
    static class themes
    {
        public static class @base { public static readonly color allow = colors.SeaGreen, deny = colors.Crimson; }
        public static class surface { public static readonly color @null = colors.Transparent; }
        public static class content { public static readonly color white = colors.White, black = colors.Black; }
    }
}

namespace beamer.common.render
{
    // Measures of the labels on the beam, in screen units at scale 1.
    internal static class RenderConstants
    {
        /// <summary>
        /// Multiply by the screen scale: at scale 2 the default font height becomes 24.
        /// </summary>
        public const double DefaultFontHeightAtScreenScale1 = 12;
        public const double LabelEdgeMarginHeight = 4;
        public const double LabelInterRowMarginHeight = 2;
        public const double LabelAbsoluteLinePosition = 3;
    }
}

namespace jalrofen.drawing {
    /// <summary>The horizontal alignments under the names the summary's rows use.</summary>
    internal static class HAlign {
        /// <summary>
        /// These are constants, so they also work in switch cases and attribute arguments.
        /// </summary>
        public const HorizontalAlignment left = HorizontalAlignment.Left;
        public const HorizontalAlignment center = HorizontalAlignment.Center;
        public const HorizontalAlignment right = HorizontalAlignment.Right;
    }
}

namespace jalrofen.drawing
{
    static class GraphicsBlurExtensions
    {
        /// <summary>Blurs what is drawn behind the band from <paramref name="top"/>, <paramref name="height"/> high, across
        /// the whole width (the frosted back of the load editor's slider).</summary>
        public static void bufferBlurBehind(this IGraphics g, double top, double height)
        {
            // A null LogicalWidth gives a zero-width band, so nothing is blurred. The clip ends
            // right after the blur so later drawing is not confined to the band.
            g.BeginClip(new rectangle(0, top, g.LogicalWidth ?? 0, height));
            g.ApplyBlur(20, 1.8);
            g.EndClip();
        }
    }
}

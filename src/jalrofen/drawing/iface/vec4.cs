namespace jalrofen.drawing
{
    /// <summary>Four lengths around a box (a label's padding, a touch target's margins): left, top, right, bottom.</summary>
    internal readonly struct vec4
    {
        /// <summary>
        /// Each side is stored as given. Nothing rejects negative lengths.
        /// </summary>
        public readonly double left, top, right, bottom;

        public vec4(double left, double top, double right, double bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }
}

namespace jalrofen.drawing
{
    internal partial struct rectangle {
        // The edges in the form the design screen names them.
        public double left => Left;
        public double right => Right;
        public double top => Top;
        public double bottom => Bottom;

        /// <summary>This rectangle placed relative to the frame's origin.</summary>
        public rectangle translatedRelativeToFrame(rectangle frame) => new rectangle(X - frame.X, Y - frame.Y, Width, Height);
    }
}

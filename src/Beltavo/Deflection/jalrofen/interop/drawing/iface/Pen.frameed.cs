namespace jalrofen.drawing {
    internal partial class Pen {
        /// <summary>The frame editor gives a pen back when done with it; pens are not pooled here, so nothing is kept.</summary>
        public void recycle() { }
    }
}

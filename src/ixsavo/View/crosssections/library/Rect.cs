namespace jalrofen.drawing
{
    /// <summary>A view's bounds as its parent lays it out: x and y (0 unless given), width and height.</summary>
    internal readonly struct Rect
    {
        public readonly double x, y, width, height;

        public Rect(double x = 0, double y = 0, double width = 0, double height = 0)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}

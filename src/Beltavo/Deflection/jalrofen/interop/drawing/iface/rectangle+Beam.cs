using jalrofen.vectors;

namespace jalrofen.drawing {
    // The corners, middles and moves the beam view's loads and buttons use.
    internal partial struct rectangle {
        public rectangle(Vector origin, double width, double height) : this(origin.x, origin.y, width, height) { }

        public static rectangle FromTopLeft(Vector topLeft, Vector size) => new rectangle(topLeft, size);

        public Vector corner1 => new Vector(X, Y);
        public Vector corner2 => new Vector(X + Width, Y + Height);
        public Vector center => new Vector(X + Width / 2, Y + Height / 2);
        // The middle of the bottom edge.
        public Vector center2 => new Vector(X + Width / 2, Y + Height);

        public point Midpoint() => new point(X + Width / 2, Y + Height / 2);
        public point point_bottom_left() => new point(X, Y + Height);
        public point point_bottom_right() => new point(X + Width, Y + Height);
        public double get_x2() => X + Width;
        public double get_y2() => Y + Height;

        public rectangle translate_by_offset(Vector offset) => new rectangle(X + offset.x, Y + offset.y, Width, Height);
        public bool contains(double x, double y) => X <= x && x <= X + Width && Y <= y && y <= Y + Height;
        public bool intersectsWith(rectangle other) => X < other.X + other.Width && other.X < X + Width && Y < other.Y + other.Height && other.Y < Y + Height;
        public void draw_(IGraphics g, color color) => g.FillRectangle(new SolidBrush(color), X, Y, Width, Height);
    }
}

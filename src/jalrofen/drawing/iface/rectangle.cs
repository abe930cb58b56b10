/*
 * An axis-aligned rectangle stored as two corner Vectors, A (v1) and B (v2), with y growing
 * downward so A is the top left when the rectangle is positive. Every other view, including X, Y,
 * Width, Height, the edges and the short aliases, is computed from or written into those two
 * vectors. Methods that return a rectangle build a new one from X, Y, Width and Height. Because
 * Vector is a class, copies of a rectangle share the same corner objects, so setters and
 * expandToContainPoint change every copy that holds them.
 */
using jalrofen.vectors;
using Newtonsoft.Json;
using System;
using System.Runtime.CompilerServices;

namespace jalrofen.drawing
{
    internal partial struct rectangle {
        /// <summary>
        /// A default rectangle has both vectors null, and any member that reads them throws
        /// NullReferenceException until A and B are set.
        /// </summary>
        Vector v1;// topleft when positive
        Vector v2;// bottomright when positive

        /// <summary>
        /// Returns the stored object itself, so changing the returned Vector moves this rectangle's
        /// corner.
        /// </summary>
        public Vector A {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return v1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1 = value;
            }
        }

        public Vector B {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return v2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v2 = value;
            }
        }

        /// <summary>
        /// JsonIgnore keeps these derived values out of Newtonsoft.Json reading and writing; the
        /// corners travel through A and B.
        /// </summary>
        [JsonIgnore]
        public double X {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return v1.x;
            }
            // Moves only the left edge; the right edge stays put, so Width changes by the opposite
            // amount.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1.x = value;
            }
        }

        [JsonIgnore]
        public double Y {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return v1.y;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1.y = value;
            }
        }

        [JsonIgnore]
        public double Width {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return v2.x - v1.x;
            }
            // Keeps the left edge and moves the right one: X 2 with Width set to 5 puts Right at
            // 7. The first assignment only writes Left back into v1.x unchanged.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1.x = Left;
                v2.x = value + v1.x;
            }
        }

        [JsonIgnore]
        public double Height {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return v2.y - v1.y;
            }
            // Keeps the top edge and moves the bottom one, as Width does horizontally.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1.y = Top;
                v2.y = value + v1.y;
            }
        }

        [JsonIgnore]
        public float Depth {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return float.NaN;// rectangle does not carry z info at this time. whether or not it could be supported is another question
            }
        }

        [JsonIgnore]
        public double Bottom {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return v2.y;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v2.y = value;
            }
        }

        [JsonIgnore]
        public double Left {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return v1.x;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1.x = value;
            }
        }

        [JsonIgnore]
        public Vector Dimensions {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return new Vector(Width, Height);
            }
            // Sets Width before Height, each keeping the top-left corner fixed.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                Width = value.width;
                Height = value.height;
            }
        }

        [JsonIgnore]
        public Vector Center {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return new Vector((v1.x + v2.x) / 2, (v1.y + v2.y) / 2);
            }
            // Width and Height are read first because setting Left and Top alone also changes
            // them; resetting them afterwards moves the far corner back. For example, (0, 0, 4, 2)
            // centred on (10, 10) gets Left 8 and Top 9, then Right 12 and Bottom 11.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                var w = Width;
                var h = Height;
                Left = value.x - w / 2;
                Top = value.y - h / 2;
                Width = w;
                Height = h;
            }
        }
        [JsonIgnore]
        public double Top {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return v1.y;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1.y = value;
            }
        }
        [JsonIgnore]
        public double Right {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return v2.x;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v2.x = value;
            }
        }

        /// <summary>
        /// The comparisons are strict, so a zero width or height counts as not positive, and so
        /// does Nil2dSpace.
        /// </summary>
        [JsonIgnore]
        public bool IsPositive {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return v1.x < v2.x && v1.y < v2.y;// growing down, right, so origin on top left. B-A should produce positive
            }
        }

        /// <summary>
        /// False only when all four coordinates are exactly zero, as in emptyAtOrigin; a zero-sized
        /// rectangle anywhere else still has values.
        /// </summary>
        [JsonIgnore]
        public bool hasValues {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return !(v1.x == 0 && v1.y == 0 && v2.x == 0 && v2.y == 0);
            }
        }

        /// <summary>
        /// Keeps the top-left corner and clamps width and height at 0: (5, 5, -3, 2) becomes (5, 5,
        /// 0, 2).
        /// </summary>
        [JsonIgnore]
        public rectangle zeroOutNegativeDimensions {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new rectangle(X, Y, Math.Max(0, Width), Math.Max(0, Height));
            }
        }

        /// <summary>
        /// B goes to x + width, y + height, so negative sizes put B left of or above A.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public rectangle(double x, double y, double width, double height) {
            v1 = new Vector(x,y);
            v2 = new Vector(x+width,y+height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public rectangle(Vector origin, Vector size) : this(origin.x, origin.y, size.x, size.y) { }

        [JsonIgnore]
        public double x { [MethodImpl(MethodImplOptions.NoInlining)] get { return X; } }

        [JsonIgnore]
        public double y { [MethodImpl(MethodImplOptions.NoInlining)] get { return Y; } }

        [JsonIgnore]
        public double width { [MethodImpl(MethodImplOptions.NoInlining)] get { return Width; } }

        [JsonIgnore]
        public double height { [MethodImpl(MethodImplOptions.NoInlining)] get { return Height; } }

        /// <summary>The width and height under the short names the ruler and plot views use.</summary>
        [JsonIgnore]
        public double w { [MethodImpl(MethodImplOptions.NoInlining)] get { return Width; } }

        [JsonIgnore]
        public double h { [MethodImpl(MethodImplOptions.NoInlining)] get { return Height; } }

        /// <summary>
        /// A new Vector, unlike A, so changing it leaves the rectangle alone.
        /// </summary>
        [JsonIgnore]
        public Vector origin { [MethodImpl(MethodImplOptions.NoInlining)] get { return new Vector(v1.x, v1.y); } }

        [JsonIgnore]
        public Vector size { [MethodImpl(MethodImplOptions.NoInlining)] get { return Dimensions; } }
        /// <summary>The rectangle as the macOS views take their frames.</summary>
        public CoreGraphics.CGRect MacOSXRectangle { [MethodImpl(MethodImplOptions.NoInlining)] get { return ccg.CGRectFromRectangle(this); } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public rectangle translate(Vector offset) {
            return new rectangle(X + offset.x, Y + offset.y, Width, Height);
        }

        /// <summary>
        /// Strict on all four sides, so rectangles that only touch do not intersect: (0, 0, 2, 2)
        /// and (2, 0, 2, 2) give 2 &lt; 2, which is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IntersectsWith(rectangle other) {
            return Left < other.Right && other.Left < Right && Top < other.Bottom && other.Top < Bottom;
        }

        /// <summary>
        /// Without overlap the result has zero width or height at the larger left and top, rather
        /// than an error: (0, 0, 2, 2) with (5, 5, 1, 1) gives (5, 5, 0, 0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public rectangle intersect(rectangle other) {
            var left = Math.Max(Left, other.Left);
            var top = Math.Max(Top, other.Top);
            return new rectangle(left, top, Math.Max(0, Math.Min(Right, other.Right) - left), Math.Max(0, Math.Min(Bottom, other.Bottom) - top));
        }

        public static bool operator ==(rectangle a, rectangle b) {
            // Compares the corners with Vector's own == operator.
            return a.v1 == b.v1 && a.v2 == b.v2;
        }

        public static bool operator !=(rectangle a, rectangle b) {
            return !(a == b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj) {
            return obj is rectangle r && this == r;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode() {
            return HashCode.Combine(v1, v2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            return $"rectangle({X}, {Y}, {Width}, {Height})";
        }

        /// <summary>
        /// Moves an edge only when v lies beyond it, writing into the shared corner vectors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void expandToContainPoint(Vector v) {
            if (v.x < v1.x) v1.x = v.x;
            if (v.y < v1.y) v1.y = v.y;
            if (v.x > v2.x) v2.x = v.x;
            if (v.y > v2.y) v2.y = v.y;
        }

        /// <summary>
        /// A at the largest doubles and B at the smallest, so the first expandToContainPoint
        /// replaces all four edges and both corners become that point.
        /// </summary>
        public static rectangle Nil2dSpace {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                var nil = new rectangle();
                nil.A = new Vector(double.MaxValue, double.MaxValue);
                nil.B = new Vector(double.MinValue, double.MinValue);
                return nil;
            }
        }

        /// <summary>
        /// All four coordinates are 0, so hasValues is false.
        /// </summary>
        public static rectangle emptyAtOrigin {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return new rectangle(0,0,0,0);
            }
        }

        // The corners, middles and moves the beam view's loads and buttons use.
        public rectangle(Vector origin, double width, double height) : this(origin.x, origin.y, width, height) { }

        /// <summary>
        /// Same as the (Vector, Vector) constructor: size.x and size.y become the width and height.
        /// </summary>
        public static rectangle FromTopLeft(Vector topLeft, Vector size) => new rectangle(topLeft, size);

        /// <summary>The rectangle as drawn (the frames here are in drawing coordinates already).</summary>
        public rectangle Render() => this;

        /// <summary>
        /// corner2 and center equal B and Center in value, but each read builds a new Vector from
        /// X, Y, Width and Height.
        /// </summary>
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

        // Fills the rectangle in the given colour.
        public void draw_(IGraphics g, color color) => g.fillRect(this, color);

        public rectangle translate_by_offset(Vector offset) => new rectangle(X + offset.x, Y + offset.y, Width, Height);
        /// <summary>
        /// Inclusive on every edge, unlike the strict intersection tests, so a point on the right
        /// edge is inside.
        /// </summary>
        public bool contains(double x, double y) => X <= x && x <= X + Width && Y <= y && y <= Y + Height;
        /// <summary>
        /// The same strict test as IntersectsWith, written with X plus Width and Y plus Height.
        /// </summary>
        public bool intersectsWith(rectangle other) => X < other.X + other.Width && other.X < X + Width && Y < other.Y + other.Height && other.Y < Y + Height;

        /// <summary>The largest rectangle of the given aspect ratio (width / height) centred in this one.</summary>
        public rectangle aspectFit(double aspectRatio) {
            // Takes the full width unless the height limits it, then centres the leftover: 10 by 4
            // with ratio 2 gives w = min(10, 8) = 8 and h = 4, placed at X + 1.
            var w = Math.Min(Width, Height * aspectRatio);
            var h = w / aspectRatio;
            return new rectangle(X + (Width - w) / 2, Y + (Height - h) / 2, w, h);
        }

        // The edges in the form the design screen names them.
        public double left => Left;
        public double right => Right;
        public double top => Top;
        public double bottom => Bottom;

        /// <summary>This rectangle placed relative to the frame's origin.</summary>
        public rectangle translatedRelativeToFrame(rectangle frame) => new rectangle(X - frame.X, Y - frame.Y, Width, Height);

        /// <summary>
        /// Can be negative when exactly one of Width and Height is negative.
        /// </summary>
        public double area => Width * Height;

		/// <summary>This rectangle on whole points: its corners rounded up.</summary>
		public rectangle ceiling() => new rectangle(Math.Ceiling(x), Math.Ceiling(y), Math.Ceiling(width), Math.Ceiling(height));

        // The home screen's layout shorthands: this rectangle with another height, one of the size at its top left, moved.
        public rectangle with_height(double height) => new rectangle(X, Y, Width, height);
        /// <summary>
        /// Keeps X and Y and takes the width and height from the tuple.
        /// </summary>
        public rectangle left_top_aligned((double width, double height) size) => new rectangle(X, Y, size.width, size.height);
        // One of the size at the bottom left or bottom right, the bottom edge being y (as in the window's bottom-up coordinates).
        public rectangle left_bottom_aligned((double width, double height) size) => new rectangle(X, Y, size.width, size.height);
        /// <summary>
        /// Moves the left edge so the new right edge equals this one's, and keeps Y: (0, 0, 10, 4)
        /// with size (3, 2) gives (7, 0, 3, 2).
        /// </summary>
        public rectangle right_bottom_aligned((double width, double height) size) => new rectangle(X + Width - size.width, Y, size.width, size.height);
        /// <summary>
        /// translate, translate_x and translate_by_offset keep Width and Height and move only the
        /// top-left corner.
        /// </summary>
        public rectangle translate(double dx, double dy) => new rectangle(X + dx, Y + dy, Width, Height);
        public rectangle translate_x(double dx) => new rectangle(X + dx, Y, Width, Height);
        public double minX => X;
    }
}

/*
 * Describes how a line is stroked: colour, width, dash pattern, caps, join, miter limit and a list
 * of class names. Several properties are aliases over the same fields: stroke for Color,
 * strokeWidth and lineWidth for Width, clone for Clone. Clone goes through the copy constructor,
 * which duplicates both arrays so one pen's array edits never show in the other.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.drawing {
    internal partial class Pen {
        LineJoin lineJoin;
        public color Color;
        public double Width;
        public DashStyle DashStyle;
        public float[] DashLineLengths;
        public double miterLimit;
        /// <summary>
        /// Starts as an empty array rather than null, so classes on a new pen can be read without a
        /// null check.
        /// </summary>
        string[] classNames = { };
        LineCap startCap;
        LineCap endCap;




        public Pen Clone() => new Pen(this);
        public Pen clone() => Clone();
        /// <summary>
        /// Setting null stores default(color) rather than keeping the old colour.
        /// </summary>
        public color? stroke { get => Color; set => Color = value ?? default; }
        public double strokeWidth { get => Width; set => Width = value; }
        public double lineWidth { get => Width; set => Width = value; }

        public LineJoin LineJoin {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.lineJoin;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.lineJoin = value;
            }
        }

        public string[] classes {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.classNames;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.classNames = value;
            }
        }

        /// <summary>
        /// Leaves every field at its default: zero width, default colour and null DashLineLengths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pen() {

        }

        /// <summary>
        /// Besides the colour and width p, sets a solid dash style and flat caps at both ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pen(color color, double p) {
            this.DashStyle = DashStyle.Solid;
            this.Color = color;
            this.Width = p;
            this.StartCap = LineCap.Flat;
            this.EndCap = LineCap.Flat;
        }
        /// <summary>
        /// Sets only the colour; width stays 0, and DashStyle and the caps keep their default enum
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pen(in color darkLine) {
            this.Color = darkLine;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pen(Pen clone) {
            this.DashStyle = clone.DashStyle;
            Color = clone.Color;
            Width = clone.Width;
            this.StartCap = clone.StartCap;
            this.EndCap = clone.EndCap;
            this.miterLimit = clone.miterLimit;
            this.lineJoin = clone.lineJoin;
            // Array.Clone makes a new array with the same elements, so the copy and the original
            // no longer share DashLineLengths or classNames; ?. keeps a null array null.
            this.DashLineLengths = (float[])clone.DashLineLengths?.Clone();
            this.classNames = (string[])clone.classNames?.Clone();
        }
        public LineCap StartCap {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return startCap;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                startCap = value;
            }
        }
        public LineCap EndCap {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return endCap;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                endCap = value;
            }
        }

        /// <summary>The frame editor gives a pen back when done with it; pens are not pooled here, so nothing is kept.</summary>
        public void recycle() { }
    }
}

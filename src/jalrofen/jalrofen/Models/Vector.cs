/*
 * A double-valued vector on top of AbstractVector<double>, used both as a point or direction and
 * as a series of samples. Components live in the inherited values array; each constructor that
 * takes components copies them, and the arithmetic operators return new vectors instead of
 * changing their operands. Addition and subtraction pad the shorter operand with zeros, while
 * equality compares components in order, so length matters there. Named accessors such as x, width
 * and the VectorDirection indexer map onto the inherited X, Y and integer index.
 */
using System;
using System.Linq;
using jalrofen;
using jalrofen.drawing;
using Newtonsoft.Json;
using jalrofen.app;
using System.Runtime.CompilerServices;

namespace jalrofen.vectors
{
    /// <summary>
    /// 
    /// There should be only one representation of <see cref="jalrofen.vectors.Vector"/> in the whole app. That is
    /// because this is so central that if there are multiple representations for say <see cref="System.Double"/>,
    /// then it's not just converting a measurement, but it may also be changed by causing things like precision
    /// differences for example.
    /// </summary>
    internal class Vector :
        AbstractVector<double>
    {


        #region Mutable properties for doubles


        /// <summary>
        /// JsonIgnore makes Newtonsoft.Json skip this and the other marked alias and derived
        /// members, so only unmarked members are written or read.
        /// </summary>
        [JsonIgnore]
        public double T { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        #endregion

        #region Mutable properties for various integer types and floats and such


        [JsonIgnore]
        public int Xint { [MethodImpl(MethodImplOptions.NoInlining)]set { } }



        [JsonIgnore]
        public int Yint { [MethodImpl(MethodImplOptions.NoInlining)]set { } }



        [JsonIgnore]
        public int Zint { [MethodImpl(MethodImplOptions.NoInlining)]set { } }



        [JsonIgnore]
        public float Xf { [MethodImpl(MethodImplOptions.NoInlining)]set { } }



        [JsonIgnore]
        public float Yf { [MethodImpl(MethodImplOptions.NoInlining)]set { } }



        [JsonIgnore]
        public float Zf { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        #endregion

        #region Read-only properties

        /// <summary>
        /// 
        /// http://mathworld.wolfram.com/EuclideanVectorNorm.html
        /// 
        /// </summary>
        [JsonIgnore]
        public double Magnitude { [MethodImpl(MethodImplOptions.NoInlining)]get => Math.Sqrt(SumOfSquares); }


        [JsonIgnore]
        public double Sum { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        /// <summary>
        /// Adds each component squared; Magnitude takes the square root of this. For (3, 4): 9 + 16
        /// = 25, magnitude 5. An empty vector gives 0.
        /// </summary>
        [JsonIgnore]
        public double SumOfSquares { [MethodImpl(MethodImplOptions.NoInlining)]get => values.Sum(v => v * v); }


        [JsonIgnore]
        public Vector Ceiling { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        [JsonIgnore]
        public Vector Floor { [MethodImpl(MethodImplOptions.NoInlining)]get; }



        [JsonIgnore]
        public Vector _3d { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        [JsonIgnore]
        public Vector _2d { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        #endregion

        public int shape { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransformAsAVector(Matrix T) { }


        /// <summary>
        /// Multiplies through the Matrix * Vector operator and takes the product's array, so anyone
        /// holding this object sees the new components, and the product's length becomes this
        /// vector's length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransformAsAPoint(Matrix T) { values = (T * this).values; }

        /// <summary>
        /// http://mathworld.wolfram.com/Antiderivative.html
        /// http://blogs.msdn.com/b/anshulv/archive/2005/08/02/446578.aspx
        /// 
        /// http://www.codeproject.com/Articles/79541/Function-1-The-Area-Under-the-Curve
        /// </summary>
        [JsonIgnore]
        public double Integral { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Computes an approximate derivative. 
        /// </summary>
        [JsonIgnore]
        public Vector Derivative { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// See more thorough version of <see cref="Derivative"/>.
        /// 
        /// http://mathworld.wolfram.com/NewtonsForwardDifferenceFormula.html
        /// </summary>
        [JsonIgnore]
        public Vector SimpleDerivative { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        [JsonIgnore]
        public Vector Antiderivative { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        [JsonIgnore]
        public Vector SimpleAntiderivative { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [JsonIgnore]
        public Vector Centroid { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [JsonIgnore]
        public Vector Rounded { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [JsonIgnore]
        public Vector Abs { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [JsonIgnore]
        public Vector Atan { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// See <see cref="AbstractVector{t}"/> for a description of
        /// <see cref="AbstractVector{t}.Min"/> and <see cref="AbstractVector{t}.Max"/>.
        /// </summary>
        [JsonIgnore]
        public VectorAggregation Aggregation { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [JsonIgnore]
        public VectorAggregation DerivativeAggregation { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        /// <summary>
        /// Divides every component by Magnitude: (3, 4) becomes (0.6, 0.8). A zero vector divides
        /// by 0, which under double rules yields NaN components rather than an exception.
        /// </summary>
        [JsonIgnore]
        public Vector Unit { [MethodImpl(MethodImplOptions.NoInlining)]get => this / Magnitude; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Normalize() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cross(Vector B) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetData(Vector src) { }

        [JsonIgnore]
        public Vector Zeros { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [JsonIgnore]
        public Vector Squared { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [JsonIgnore]
        public Vector Cubed { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [JsonIgnore]
        public Vector Quadrupled { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [JsonIgnore]
        public double Median { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        [JsonIgnore]
        public double Min { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        [JsonIgnore]
        public double Max { [MethodImpl(MethodImplOptions.NoInlining)]get; }



        [JsonIgnore]
        public double SignedMaxAbs { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Returns an object where the first two components are the first two components of the current
        /// <see cref="jalrofen.vectors.Vector"/>, and the last component is the last component of the current
        /// <see cref="jalrofen.vectors.Vector"/>. Raises an exception if the vector's length is less than 2.
        /// </summary>
        [JsonIgnore]
        public Vector EndPoints { [MethodImpl(MethodImplOptions.NoInlining)]get; }


        /// <summary>
        /// Index i reads values[Length - 1 - i], so (1, 2, 3) gives (3, 2, 1); the original vector
        /// is unchanged.
        /// </summary>
        [JsonIgnore]
        public Vector Reverse { [MethodImpl(MethodImplOptions.NoInlining)]get => new Vector(Length, i => values[Length - 1 - i]); }

        [JsonIgnore]
        public double Average { [MethodImpl(MethodImplOptions.NoInlining)]get; }



        /// <summary>
        /// Math.Atan2 takes Y first and returns radians in [-π, π] measured from the +x axis: (0,
        /// 1) gives π/2, (-1, 0) gives π, and (0, 0) gives 0.
        /// </summary>
        [JsonIgnore]
        public double Angle { [MethodImpl(MethodImplOptions.NoInlining)]get => Math.Atan2(Y, X); }




        /// <summary>
        /// Just a pair of 0. 
        /// </summary>
        public static Vector dim2 { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Just a triple of 0
        /// </summary>
        public static Vector dim3 { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        #region Components by name

        /// <summary>
        /// These lower-case aliases forward to the inherited X and Y, so x and width name the same
        /// component, as do y and height.
        /// </summary>
        [JsonIgnore]
        public double x { [MethodImpl(MethodImplOptions.NoInlining)]get => X; [MethodImpl(MethodImplOptions.NoInlining)]set { X = value; } }

        [JsonIgnore]
        public double y { [MethodImpl(MethodImplOptions.NoInlining)]get => Y; [MethodImpl(MethodImplOptions.NoInlining)]set { Y = value; } }

        [JsonIgnore]
        public double width { [MethodImpl(MethodImplOptions.NoInlining)]get => X; [MethodImpl(MethodImplOptions.NoInlining)]set { X = value; } }

        [JsonIgnore]
        public double height { [MethodImpl(MethodImplOptions.NoInlining)]get => Y; [MethodImpl(MethodImplOptions.NoInlining)]set { Y = value; } }

        /// <summary>
        /// Casts the direction to its integer value and uses that as the index, so the enum's
        /// numeric values must match component positions.
        /// </summary>
        [JsonIgnore]
        public double this[VectorDirection d] { [MethodImpl(MethodImplOptions.NoInlining)]get => this[(int)d]; [MethodImpl(MethodImplOptions.NoInlining)]set { this[(int)d] = value; } }

        [JsonIgnore]
        public int Dimension { [MethodImpl(MethodImplOptions.NoInlining)]get => Length; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double getX() => X;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double getY() => Y;

        /// <summary>
        /// Clone gives a separate array, so writes to the result don't reach this vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[] asArray() => (double[])values.Clone();

        /// <summary>
        /// Goes through operator *, so a new vector is returned and this one is left as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector Scale(double factor) => this * factor;

        /// <summary>
        /// The empty vector, a marker for "no vector yet".
        /// </summary>
        public static Vector Null { [MethodImpl(MethodImplOptions.NoInlining)]get; } = new Vector();

        /// <summary>
        /// The 2d origin.
        /// </summary>
        /// <summary>The unit vector at <paramref name="degrees"/> from the x axis, towards y.</summary>
        public static Vector fromDegrees(double degrees) => new Vector(Math.Cos(degrees * Math.PI / 180), Math.Sin(degrees * Math.PI / 180));

        /// <summary>
        /// Builds a two-component result from X and Y only, so any third or later component is
        /// dropped; subtract and add below do the same.
        /// </summary>
        public Vector plusY(double dy) => new Vector(X, Y + dy);

        // The size less, and the origin moved by, a view's padding (APortableView.setFrameWithPadding); the point it leads to.
        public Vector subtract(double dx, double dy) => new Vector(X - dx, Y - dy);
        public Vector add(double dx, double dy) => new Vector(X + dx, Y + dy);
        /// <summary>
        /// Only X and Y are carried over.
        /// </summary>
        public point ToPoint() => new point(X, Y);

        /// <summary>
        /// A new (1, 0) is built on each read, so a caller can change it without affecting anyone
        /// else; Zero works the same way.
        /// </summary>
        public static Vector right => new Vector(1.0, 0.0);
        [JsonIgnore]
        public Vector direction => Unit;

        public static Vector Zero { [MethodImpl(MethodImplOptions.NoInlining)]get => new Vector(0.0, 0.0); }

        #endregion

        #region Arithmetic

        /// <summary>
        /// The result has the longer operand's length, and a missing component counts as 0.
        /// Example: (1, 2, 3) + (10, 20) gives (11, 22, 3), and (1, 2) - (1, 2, 3) gives (0, 0,
        /// -3).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Vector combine(Vector a, Vector b, Func<double, double, double> f)
            => new Vector(Math.Max(a.Length, b.Length), i => f(i < a.Length ? a[i] : 0, i < b.Length ? b[i] : 0));

        public static Vector operator +(Vector a, Vector b) => combine(a, b, (u, v) => u + v);
        public static Vector operator -(Vector a, Vector b) => combine(a, b, (u, v) => u - v);
        /// <summary>
        /// Multiplies by -1, giving a new vector of the same length.
        /// </summary>
        public static Vector operator -(Vector a) => a * -1;
        public static Vector operator *(Vector a, double s) => new Vector(a.Length, i => a[i] * s);
        public static Vector operator *(double s, Vector a) => a * s;
        /// <summary>
        /// Division follows double rules: dividing a nonzero component by 0 gives infinity, and 0 /
        /// 0 gives NaN, with no exception.
        /// </summary>
        public static Vector operator /(Vector a, double s) => new Vector(a.Length, i => a[i] / s);

        /// <summary>
        /// True when both are the same reference, including both null; false when just one is null;
        /// otherwise the components are compared in order. Lengths must match, so (1, 2) != (1, 2,
        /// 0) even though + treats them alike.
        /// </summary>
        public static bool operator ==(Vector a, Vector b)
            => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && !ReferenceEquals(b, null) && a.values.SequenceEqual(b.values));
        public static bool operator !=(Vector a, Vector b) => !(a == b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj) => obj is Vector v && this == v;

        /// <summary>
        /// Seeds with Length and folds each component as h * 31 + its hash, so vectors that are
        /// equal under == hash alike; overflow wraps unless the project turns on checked
        /// arithmetic.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode() => values.Aggregate(Length, (h, v) => h * 31 + v.GetHashCode());

        /// <summary>
        /// Each component is formatted with the current culture, so (1.5, 2) may print with a comma
        /// decimal separator on some systems.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() => "(" + string.Join(", ", values) + ")";

        #endregion

        #region Not ready

        /// <summary>
        /// Component order is R, G, B, A, giving a four-component vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector(color c) : this(new double[] { (double)c.R, (double)c.G, (double)c.B, (double)c.A }) { }


        /// <summary>
        /// Takes the point's x and y, giving a two-component vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector(point p) : this(new double[] { p.x, p.y }) { }
        #endregion


        /// <summary>
        /// Leaves component setup to the base constructor; Null is built this way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector()
            : base()
        { }

        /// <summary>
        /// Copies v's array, so later changes to either vector don't affect the other; a null v
        /// throws when its values are read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector(Vector v) { values = (double[])v.values.Clone(); }

        /// <summary>
        /// Because of params, new Vector(1, 2) passes a fresh array, but an array the caller passes
        /// explicitly is cloned as well, so the vector never shares it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector(params double[] Components) { values = (double[])Components.Clone(); }

        /// <summary>
        /// Calls f once for each index from 0 to length - 1, in order; a length of 0 gives an empty
        /// vector, and a negative length throws when the array is allocated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector(int length, Func<int, double> f) {
            values = new double[length];
            for (int i = 0; i < length; i++) values[i] = f(i);
        }

        /// <summary>
        /// Nested holder for source x and y sample arrays; its fields start as null.
        /// </summary>
        internal class ResampleBuffer
        {
            double[] srcXValues;
            double[] srcYValues;

            public double[] srcX { [MethodImpl(MethodImplOptions.NoInlining)]set { } }
            public double[] srcY { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ResampleBuffer() { }
        }

        /// <summary>
        /// A value type, so copies are independent; a default instance has Min and Max of 0 and a
        /// count of 0.
        /// </summary>
        internal struct VectorAggregation {
            public double Min;
            public double Max;
            public int count;
        }
    }
}

using jalrofen.vectors;
using Newtonsoft.Json;
using System;
using System.Runtime.CompilerServices;

namespace jalrofen.drawing
{
    internal partial struct rectangle {
        Vector v1;// topleft when positive
        Vector v2;// bottomright when positive

        public Vector A {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1 = value;
            }
        }

        public Vector B {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v2 = value;
            }
        }

        [JsonIgnore]
        public double X {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1.x = value;
            }
        }

        [JsonIgnore]
        public double Y {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1.y = value;
            }
        }

        [JsonIgnore]
        public double Width {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1.x = Left;
                v2.x = value + v1.x;
            }
        }

        [JsonIgnore]
        public double Height {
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
            set {
                v2.y = value;
            }
        }

        [JsonIgnore]
        public double Left {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1.x = value;
            }
        }

        [JsonIgnore]
        public Vector Dimensions {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                Width = value.width;
                Height = value.height;
            }
        }

        [JsonIgnore]
        public Vector Center {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                Width = value.x * 2 - Width / 2;
                Height = value.y * 2 - Height / 2 ;
            }
        }
        [JsonIgnore]
        public double Top {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v1.y = value;
            }
        }
        [JsonIgnore]
        public double Right {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                v2.x = value;
            }
        }

        [JsonIgnore]
        public bool IsPositive {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return v1.x < v2.x && v1.y < v2.y;// growing down, right, so origin on top left. B-A should produce positive
            }
        }

        [JsonIgnore]
        public bool hasValues {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return !(v1.x == 0 && v1.y == 0 && v2.x == 0 && v2.y == 0);
            }
        }

        [JsonIgnore]
        public rectangle zeroOutNegativeDimensions {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new rectangle(X, Y, Math.Max(0, Width), Math.Max(0, Height));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public rectangle(double x, double y, double width, double height) {
            v1 = new Vector(x,y);
            v2 = new Vector(x+width,y+height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void expandToContainPoint(Vector v) {
            if (v.x < v1.x) v1.x = v.x;
            if (v.y < v1.y) v1.y = v.y;
            if (v.x > v2.x) v2.x = v.x;
            if (v.y > v2.y) v2.y = v.y;
        }

        public static rectangle Nil2dSpace {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                var nil = new rectangle();
                nil.A = new Vector(double.MaxValue, double.MaxValue);
                nil.B = new Vector(double.MinValue, double.MinValue);
                return nil;
            }
        }

        public static rectangle emptyAtOrigin {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return new rectangle(0,0,0,0);
            }
        }
    }
}

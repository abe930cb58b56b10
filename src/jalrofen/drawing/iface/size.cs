/*
 * A Vector whose Width and Height read and write the width and height members it inherits; both
 * constructors hand their arguments straight to Vector's.
 */
using jalrofen.vectors;
using System.Runtime.CompilerServices;

namespace jalrofen.drawing {
    internal class size : Vector {
        public double Width {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return width;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                width = value;
            }
        }
        public double Height {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return height;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                height = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public size(double width, double height) : base(width, height) { }
        /// <summary>
        /// Passes src to the matching Vector constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public size(Vector src) : base(src) { }
    }
}

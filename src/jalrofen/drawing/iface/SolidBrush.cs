/*
 * A brush that carries one colour and a list of class names; the Color property reads and writes
 * the single brushColor field.
 */
using System.Runtime.CompilerServices;

namespace jalrofen.drawing {
    internal class SolidBrush : Brush {
        color brushColor;
        /// <summary>
        /// Starts as an empty array rather than null, as Pen's list does.
        /// </summary>
        string[] classNames = { };

        public color Color {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.brushColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.brushColor = value;
            }
        }

        public override string[] classes {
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
        /// Leaves the colour at default(color) until Color is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SolidBrush() {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SolidBrush(in color color) {
            this.Color = color;
        }
    }
}

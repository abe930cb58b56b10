/*
 * A path that keeps its points as two parallel Vectors, x and y, with entry i of each giving point
 * i. Both are null until the first AddLines, and each later call builds new Vectors of the
 * combined length rather than growing the old ones. The closed flag and fill mode are only stored,
 * for the code that draws the path.
 */
using System.Runtime.CompilerServices;
using jalrofen.vectors;

namespace jalrofen.drawing {
    internal class VectorGraphicsPath : IGraphicsPath {
        public Vector X {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.x;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.x = value;
            }
        }

        public Vector Y {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.y;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.y = value;
            }
        }

        public FillMode FillMode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.fillMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.fillMode = value;
            }
        }

        public bool isClosed {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.closed;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.closed = value;
            }
        }

        /// <summary>
        /// Null until AddLines runs, so X and Y return null before then.
        /// </summary>
        Vector x, y;
        FillMode fillMode;
        bool closed;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddLines(point[] pointF) {
            // Splits the points into their x and y coordinates and passes both on.
            AddLines(new Vector(pointF.Length, i => pointF[i].X), new Vector(pointF.Length, i => pointF[i].Y));
        }

        /// <summary>
        /// Appends the points whose x coordinates are in <paramref name="x"/> and y coordinates in <paramref name="y"/>.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddLines(Vector x, Vector y) {
            // The first call copies x. Later calls concatenate: index i reads the old vector while
            // i is below its length, and the new one after that. For example, old length 2 plus 1
            // new entry gives length 3, with index 2 reading x[0]. x and y must have equal lengths
            // for the points to stay paired.
            this.x = this.x == null ? new Vector(x) : new Vector(this.x.Length + x.Length, i => i < this.x.Length ? this.x[i] : x[i - this.x.Length]);
            this.y = this.y == null ? new Vector(y) : new Vector(this.y.Length + y.Length, i => i < this.y.Length ? this.y[i] : y[i - this.y.Length]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseFigure() {
            isClosed = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseAllFigures() {
            isClosed = true;
        }
    }
}

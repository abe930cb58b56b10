using System.Runtime.CompilerServices;
using jalrofen.vectors;

namespace jalrofen.drawing {
    internal class VectorGraphicsPath : IGraphicsPath {
        public Vector X {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.x = value;
            }
        }

        public Vector Y {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.y = value;
            }
        }

        public FillMode FillMode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.fillMode = value;
            }
        }

        public bool isClosed {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.closed = value;
            }
        }

        Vector x, y;
        FillMode fillMode;
        bool closed;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddLines(point[] pointF) {
            this.x = new Vector(pointF[0].X, pointF[0].Y);
            this.y = new Vector(pointF[1].X, pointF[1].Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddLines(Vector x, Vector y) {
            this.x = x;
            this.y = y;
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

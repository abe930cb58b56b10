/*
 * A path kept as one flat list of points, plus a closed flag and a fill mode, for IGraphics
 * implementations to read. AddLines only appends, so the order of calls is the order of points,
 * and nothing is ever removed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using jalrofen.vectors;

namespace jalrofen.drawing {
    internal class GraphicsPath : IGraphicsPath, IDisposable {
        FillMode fillMode;
        /// <summary>
        /// Public and mutable, so callers can read or change the point list directly.
        /// </summary>
        public List<point> points = new List<point>();
        public bool isClosed = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddLines(params point[] pointF) {
            points.AddRange(pointF);
        }

        /// <summary>
        /// Turns each vector into a point from its X and Y entries and appends both; no segment
        /// object is kept, only the points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddLines(Vector x, Vector y) {
            AddLines(new point(x[VectorDirection.X], x[VectorDirection.Y]), new point(y[VectorDirection.X], y[VectorDirection.Y]));
        }

        /// <summary>
        /// Only sets isClosed. CloseFigure and CloseAllFigures have the same effect, since the path
        /// keeps a single point list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseFigure() {
            isClosed = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseAllFigures() {
            isClosed = true;
        }

        /// <summary>
        /// Holds nothing to release; it lets the path be used in a using block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() {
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
    }
}

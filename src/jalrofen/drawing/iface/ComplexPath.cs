/*
 * Records path commands as closures and replays them later, in the order they were made, onto any
 * INativeComplexPathAdapter such as the Core Graphics one. Each closure captures its arguments at
 * the moment of the call, and no native path is touched until exec runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalrofen.drawing {
    internal class ComplexPath : GraphicsPath {
        /// <summary>
        /// Entries are only appended, never removed.
        /// </summary>
        readonly List<Action<INativeComplexPathAdapter>> ops = new List<Action<INativeComplexPathAdapter>>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void record(Action<INativeComplexPathAdapter> op) {
            ops.Add(op);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void moveTo(double x, double y) {
            record(path => path.moveTo(x, y));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addArc(double x, double y, double radius, double startAngle, double endAngle, bool clockwise) {
            record(path => path.addArc(x, y, radius, startAngle, endAngle, clockwise));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void lineTo(double x, double y) {
            record(path => path.lineTo(x, y));
        }

        /// <summary>
        /// Runs every recorded command against p in order; the list is kept, so a second exec
        /// replays the whole sequence again from the start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void exec(INativeComplexPathAdapter p) {
            foreach (var op in ops) 
                op(p);
        }
    }
}

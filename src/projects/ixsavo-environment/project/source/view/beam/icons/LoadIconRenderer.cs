using System;
using beamer.common.render;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam.icons
{
    /// <summary>
    /// What the load and support icons share: the load they stand for, the reaction numbering of a support
    /// whose results are bound to an iteration, and the force arrow.
    /// </summary>
    internal abstract class LoadIconRenderer
    {
        public ixsavo.view.beam.loads.LoadView loadDelegate;
        public bool IsBoundIteration;
        public int BindingIndex;

        protected static bool isEpsilonOrCloser(double a, double b) => Math.Abs(a - b) <= 1e-9;

        /// <summary>
        /// Draws a force arrow whose tip is at <paramref name="tip"/>: its shaft comes from along
        /// <paramref name="shaftDirection"/>, its head opens against <paramref name="headDirection"/>; lengths
        /// are in screen units times <paramref name="screenScale"/>, points stretched by <paramref name="stretch"/>.
        /// </summary>
        protected static void draw_arrow_for_force(IGraphics g, Vector tip, Vector shaftDirection, Vector headDirection, double screenScale, double baseline, StretchMath stretch = null)
        {
            var length = 20 * screenScale;
            var head = 5 * screenScale;
            Func<Vector, Vector> map = p => stretch == null ? p : stretch.apply(p);
            var tail = tip - shaftDirection * length;
            var back = tip - headDirection * head;
            var side = new Vector(-headDirection.y, headDirection.x) * (head / 2);
            g.drawlineBetter(map(tail), map(tip));
            g.drawlineBetter(map(tip), map(back + side));
            g.drawlineBetter(map(tip), map(back - side));
        }
    }
}

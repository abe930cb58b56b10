using jalrofen.numerics;

namespace ixsavo.model.plots {
    /// <summary>Sampled values over one range [left, right] of a span (both ends included): smooth within it.</summary>
    internal struct plot_segment {
        /// <summary>
        /// x and the four value vectors pair by index, and x runs from left to right with both ends
        /// included.
        /// </summary>
        public double left;
        public double right;
        public NumericVector x;
        public NumericVector shear;
        public NumericVector moment;
        public NumericVector slope;
        public NumericVector deflection;
    }
}

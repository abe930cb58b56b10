using jalrofen.numerics;

namespace ixsavo.model.plots {
    /// <summary>
    /// The plot of the whole beam: the segments one after the other (where a value jumps, x repeats with the
    /// value left and right of the jump).
    /// </summary>
    internal struct resultant_plot_vectors {
        /// <summary>
        /// The five vectors pair by index. A repeated x marks a jump, so x never decreases but may
        /// hold the same value twice.
        /// </summary>
        public NumericVector x;
        public NumericVector shear;
        public NumericVector moment;
        public NumericVector slope;
        public NumericVector deflection;
    }
}

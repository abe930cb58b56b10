using jalrofen.numerics;

namespace ixsavo.model.plots {
    /// <summary>One curve to plot: the values y at the places x (internal units, x repeating where y jumps) and what y measures.</summary>
    internal struct plot_model {
        /// <summary>
        /// x and y pair by index, so they must have the same length.
        /// </summary>
        public NumericVector x;
        public NumericVector y;
        public MeasurementType measurementType;
    }
}

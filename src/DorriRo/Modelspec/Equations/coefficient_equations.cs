using jalrofen.numerics;

namespace ixsavo.model.equations {
    internal struct coefficient_equations {
        private jalrofen.numerics.NumericValue _left;
        private jalrofen.numerics.NumericValue _right;
        private jalrofen.numerics.NumericVector _forceCoefficients;
        private jalrofen.numerics.NumericVector _momentCoefficients;
        private jalrofen.numerics.NumericVector _thetaCoefficients;
        private jalrofen.numerics.NumericVector _deltaCoefficients;

        public jalrofen.numerics.NumericValue left { set { _left = value; } }
        public jalrofen.numerics.NumericValue right { set { _right = value; } }
        public jalrofen.numerics.NumericVector forceCoefficients { set { _forceCoefficients = value; } }
        public jalrofen.numerics.NumericVector momentCoefficients { set { _momentCoefficients = value; } }
        public jalrofen.numerics.NumericVector thetaCoefficients { set { _thetaCoefficients = value; } }
        public jalrofen.numerics.NumericVector deltaCoefficients { set { _deltaCoefficients = value; } }

        public const int NUMBER_OF_COEFFICIENTS = 6;
    }
}

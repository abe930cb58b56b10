namespace ixsavo.model.equations {
    /// <summary>Shear, moment, slope and deflection at one point x (conventions as in <see cref="coefficient_equations"/>).</summary>
    internal struct SinglePlotValue {
        public double x;
        public double shear;
        public double moment;
        public double slope;
        public double deflection;

        /// <summary>
        /// x is taken from a and b's x is ignored, so add only values at the same point.
        /// </summary>
        public static SinglePlotValue operator +(SinglePlotValue a, SinglePlotValue b) => new SinglePlotValue {
            x = a.x, shear = a.shear + b.shear, moment = a.moment + b.moment, slope = a.slope + b.slope, deflection = a.deflection + b.deflection
        };

        public override string ToString() => $"x={x} V={shear} M={moment} θ={slope} y={deflection}";
    }
}

namespace ixsavo.view.design.controller
{
    /// <summary>
    /// The limits of each diagram of the beam. lateral, acceleration, gravity and torsion come from another version
    /// of the program (PlotViewGroupHelper names them; this one computes none of them): they take the smallest shared
    /// form, that of the bending and shear limits, and stay without values.
    /// </summary>
    internal struct beam_limits
    {
        public diagram_limits bending;
        public diagram_limits shear;
        public deflection_limits deflection;
        public diagram_limits lateral;
        public diagram_limits acceleration;
        public diagram_limits gravity;
        public diagram_limits torsion;
    }
}
